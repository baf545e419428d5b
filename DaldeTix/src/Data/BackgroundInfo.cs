/*
 * Describes a background widget with an image path, a data format and a transparency flag besides
 * the BaseInfo fields. The constructors assign a fresh Guid, the Background mode and a 200 by 200
 * Config size. Clone copies into a new instance, and GetDescription gives a text summary.
 */
using System;
using System.Drawing;


namespace DaldeTix.Data
{
    public class BackgroundInfo : BaseInfo
    {
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string path = string.Empty;
        public emDataFormat DataFormat = emDataFormat.Dec;
        public bool isTransparent = false;

        public BackgroundInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.Background;

            Config. WidgetSize = new Size(200, 200);
        }

        public BackgroundInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.Background;

            Config.WidgetSize = new Size(200, 200);
        }
        public override string GetDescription()
        {
            string desc = "Background Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy keeps the original ID and refers to the same path string. It gets its own
        /// Config through Config.Clone, so resizing or moving one widget's Config leaves the
        /// other's unchanged.
        /// </summary>
        public override BaseInfo Clone()
        {
            BackgroundInfo bkg = new BackgroundInfo();
            bkg.Caption = this.Caption;
            bkg.ID = this.ID;
            bkg.Name = this.Name;
            bkg.Mode = this.Mode;
            bkg.TipText = this.TipText;
            bkg.Visible = this.Visible;

            bkg.path = this.path;
            bkg.Config = Config.Clone();

            return bkg;

        }

    }
}
