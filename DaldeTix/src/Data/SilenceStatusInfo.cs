/*
 * Describes a silence-status widget on top of the BaseInfo fields. It has a status style, a data
 * format, a transparency flag, three ViewFormats for the silence, no-silence and other states, and
 * an optional ResourceLink. The constructors assign a fresh Guid, the SilenceStatus mode and a 150
 * by 30 size. Clone produces a copy through a new instance, and GetDescription gives a text
 * summary.
 */
using System;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;

namespace DaldeTix.Data
{
    public class SilenceStatusInfo : BaseInfo
    {
        public emDataFormat DataFormat = emDataFormat.Dec;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumRelayStatusStyle statusStyle = enumRelayStatusStyle.Text;
        /// <summary>
        /// style_Silence shows "Silence" on red, style_NoSilence "No Silence" on green, and
        /// style_Other "???".
        /// </summary>
        public ViewFormat style_Silence = new ViewFormat("Silence", Color.Red, Color.White);
        public ViewFormat style_NoSilence = new ViewFormat("No Silence", Color.Green, Color.White);
        public ViewFormat style_Other = new ViewFormat("???");

        /// <summary>
        /// Null until assigned; Clone copies it only when present.
        /// </summary>
        public ResourceLink ResourceLink = null;

        public SilenceStatusInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.SilenceStatus;

            Config.WidgetSize = new Size(150, 30);
        }

        public SilenceStatusInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.SilenceStatus;

            Config.WidgetSize = new Size(150, 30);
        }
        /// <summary>
        /// Header, name line and a size line built from the inherited WidgetSize, for example "Size
        /// : {150, 30}".
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Silence Status Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy takes this object's ID, clones each of the three ViewFormats and the Config,
        /// and clones DeviceId and ResourceLink only when present. Enum and bool settings are
        /// copied directly.
        /// </summary>
        public override BaseInfo Clone()
        {
            SilenceStatusInfo button = new SilenceStatusInfo();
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
            button.style_Silence = this.style_Silence.Clone();
            button.style_NoSilence = this.style_NoSilence.Clone();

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
