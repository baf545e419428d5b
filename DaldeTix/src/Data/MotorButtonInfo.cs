/*
 * Describes a motor-button widget with a status style, a data format, a transparency flag, a
 * graphic size and an optional ResourceLink, on top of the BaseInfo fields. Unlike the status
 * widgets beside it, it has no ViewFormat fields. The constructors assign a fresh Guid, the
 * MotorButton mode and a 150 by 30 size. Clone copies into a new instance, and GetDescription
 * gives a text summary.
 */
using System;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;

namespace DaldeTix.Data
{
    public class MotorButtonInfo : BaseInfo
    {
        public emDataFormat DataFormat = emDataFormat.Dec;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumRelayStatusStyle statusStyle = enumRelayStatusStyle.Text;

        /// <summary>
        /// Null until assigned; Clone copies it only when set.
        /// </summary>
        public ResourceLink ResourceLink = null;

        public MotorButtonInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.MotorButton;

            Config.WidgetSize = new Size(150, 30);
        }

        public MotorButtonInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.MotorButton;

            Config.WidgetSize = new Size(150, 30);
        }
        /// <summary>
        /// The header text is "Silence Status Description:", followed by the name line and a size
        /// line such as "Size : {150, 30}".
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Silence Status Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy keeps the original ID, copies the enum and bool settings directly, and clones
        /// Config. DeviceId and ResourceLink are cloned only when they are non-null.
        /// </summary>
        public override BaseInfo Clone()
        {
            MotorButtonInfo button = new MotorButtonInfo();
            button.Caption = this.Caption;
            button.ID = this.ID;
            button.Name = this.Name;
            button.Mode = this.Mode;
            button.TipText = this.TipText;
            button.Visible = this.Visible;

            button.statusStyle = this.statusStyle;
            button.DataFormat = this.DataFormat;
            button.isTransparent = this.isTransparent;
            button.Config = Config.Clone();
            button.GraphicSize = GraphicSize;

            if(DeviceId != null)
            {
                button.DeviceId = DeviceId.Clone();
            }
            if(ResourceLink != null)
            {
                button.ResourceLink = ResourceLink.Clone();
            }

            return button;
        }
    }
}
