/*
 * Describes a condition-status widget on top of the BaseInfo fields. It has a status style, a data
 * format, a transparency flag, three ViewFormats for the met, not-met and other states, and an
 * optional ResourceLink. The constructors assign a fresh Guid, the ConditionStatus mode and a 150
 * by 30 size. Clone produces a copy through a new instance, and GetDescription produces a text
 * summary.
 */
using System;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;

namespace DaldeTix.Data
{
    public class ConditionStatusInfo : BaseInfo
    {
        public emDataFormat DataFormat = emDataFormat.Dec;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumRelayStatusStyle statusStyle = enumRelayStatusStyle.Text;
        /// <summary>
        /// style_Close carries the "Meet" text on green, style_Open the "Not Meet" text on red, and
        /// style_Other the "Not Available" text.
        /// </summary>
        public ViewFormat style_Close = new ViewFormat("Meet", Color.Green, Color.White);
        public ViewFormat style_Open = new ViewFormat("Not Meet", Color.Red, Color.White);
        public ViewFormat style_Other = new ViewFormat("Not Available");

        /// <summary>
        /// Null until something assigns it; Clone copies it only when it is present.
        /// </summary>
        public ResourceLink ResourceLink = null;

        public ConditionStatusInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.ConditionStatus;

            Config.WidgetSize = new Size(150, 30);
        }

        public ConditionStatusInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.ConditionStatus;

            Config.WidgetSize = new Size(150, 30);
        }
        /// <summary>
        /// Produces a header, a name line and a size line taken from the inherited WidgetSize, for
        /// example "Size : {150, 30}".
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Condition Status Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy shares this object's ID. Its three ViewFormats, its Config and any non-null
        /// DeviceId or ResourceLink come from the matching Clone methods instead of shared
        /// references. Plain values such as statusStyle, DataFormat, isTransparent and GraphicSize
        /// are assigned directly.
        /// </summary>
        public override BaseInfo Clone()
        {
            ConditionStatusInfo button = new ConditionStatusInfo();
            button.Caption = this.Caption;
            button.ID = this.ID;
            button.Name = this.Name;
            button.Mode = this.Mode;
            button.TipText = this.TipText;
            button.Visible = this.Visible;

            button.statusStyle = this.statusStyle;
            button.DataFormat = this.DataFormat;
            button.isTransparent = this.isTransparent;

            button.style_Other = this.style_Other.Clone();
            button.style_Open = this.style_Open.Clone();
            button.style_Close = this.style_Close.Clone();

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
