/*
 * Describes an encoder-status widget tied to a channel number, with the same style fields as the
 * other status widgets. These are a status style, a data format, a transparency flag, three
 * ViewFormats and an optional ResourceLink. The constructors assign a fresh Guid, the Encoder
 * mode, a 150 by 30 size and channel 0. Clone copies into a new instance, and GetDescription lists
 * name, channel and size.
 */
using System;
using System.Text;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;

namespace DaldeTix.Data
{
    public class EncoderStatusInfo : BaseInfo
    {
        public emDataFormat DataFormat = emDataFormat.Dec;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumRelayStatusStyle statusStyle = enumRelayStatusStyle.Text;
        /// <summary>
        /// style_Close shows "Meet" on green, style_Open "Not Meet" on red, and style_Other "Not
        /// Available".
        /// </summary>
        public ViewFormat style_Close = new ViewFormat("Meet", Color.Green, Color.White);
        public ViewFormat style_Open = new ViewFormat("Not Meet", Color.Red, Color.White);
        public ViewFormat style_Other = new ViewFormat("Not Available");

        public ResourceLink ResourceLink = null;

        /// <summary>
        /// Starts at 0; Clone carries it over, and GetDescription prints it.
        /// </summary>
        public int ChannelID = 0;

        public EncoderStatusInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.Encoder;

            Config.WidgetSize = new Size(150, 30);
            ChannelID = 0;
        }

        public EncoderStatusInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.Encoder;

            Config.WidgetSize = new Size(150, 30);

            ChannelID = 0;
        }
        /// <summary>
        /// For a widget on channel 0 sized 150 by 30, the lines after the header read "Channel: 0"
        /// and "Size : {150, 30}".
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Encoder Status Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Channel: " + ChannelID.ToString() + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy keeps the original ID and ChannelID. Each ViewFormat and the Config are cloned,
        /// and DeviceId and ResourceLink are cloned only when non-null; when null, the copy keeps
        /// its constructor defaults.
        /// </summary>
        public override BaseInfo Clone()
        {
            EncoderStatusInfo button = new EncoderStatusInfo();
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

            button.ChannelID = this.ChannelID;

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
