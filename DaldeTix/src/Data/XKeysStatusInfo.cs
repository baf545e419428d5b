/*
 * Describes an X-keys key status widget on top of the BaseInfo fields. It has a button number, a
 * status style, a data format, a transparency flag, three ViewFormats for the close, open and
 * other states, and an optional ResourceLink. The constructors assign a fresh Guid, the
 * XKeysKeysStatus mode and a 150 by 30 size. Clone produces a copy through a new instance, and
 * GetDescription gives a text summary.
 */
using System;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;

namespace DaldeTix.Data
{
    public class XKeysStatusInfo : BaseInfo
    {
        public emDataFormat DataFormat = emDataFormat.Dec;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumRelayStatusStyle statusStyle = enumRelayStatusStyle.Text;
        /// <summary>
        /// style_Close shows "Close" on red, style_Open "Open" on green, and style_Other "???".
        /// </summary>
        public ViewFormat style_Close = new ViewFormat("Close", Color.Red, Color.White);
        public ViewFormat style_Open = new ViewFormat("Open", Color.Green, Color.White);
        public ViewFormat style_Other = new ViewFormat("???");

        /// <summary>
        /// Starts at -1 until a button number is assigned; Clone carries it over.
        /// </summary>
        public int ButtonID = -1;
        public ResourceLink ResourceLink = null;

        public XKeysStatusInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.XKeysKeysStatus;

            Config.WidgetSize = new Size(150, 30);
        }

        public XKeysStatusInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.XKeysKeysStatus;

            Config.WidgetSize = new Size(150, 30);
        }
        /// <summary>
        /// Header, name line and a size line such as "Size : {150, 30}", each ended by
        /// Environment.NewLine.
        /// </summary>
        public override string GetDescription()
        {
            string desc = "X-keys Button Status Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy keeps this object's ID and ButtonID. Each ViewFormat and the Config are cloned,
        /// and DeviceId and ResourceLink are cloned only when non-null; when null, the copy keeps
        /// its constructor defaults.
        /// </summary>
        public override BaseInfo Clone()
        {
            XKeysStatusInfo button = new XKeysStatusInfo();
            button.Caption = this.Caption;
            button.ID = this.ID;

            button.ButtonID = this.ButtonID;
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
