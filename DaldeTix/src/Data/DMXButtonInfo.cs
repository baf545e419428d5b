/*
 * Holds the settings of a DMX button widget: caption, button style, graphic size, a ViewFormat and
 * a DimmerAction, besides the BaseInfo fields. Both constructors assign a fresh Guid, the
 * DMXButton mode, a 150 by 30 Config size and the caption "Button". Clone rebuilds a copy from a
 * new instance, and GetDescription gives a text summary headed "Dimmer Button Description:".
 */
using System;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;


namespace DaldeTix.Data
{
    public class DMXButtonInfo : BaseInfo
    {
        /// <summary>
        /// The Guid drawn by the constructor is replaced with this object's ID, so original and
        /// copy share an ID. Action is cast back to DimmerAction after cloning, and style_Other,
        /// Config and a non-null DeviceId are cloned as well.
        /// </summary>
        public override BaseInfo Clone()
        {
            DMXButtonInfo btn = new DMXButtonInfo();
            btn.Action = (DimmerAction)this.Action.Clone();

            btn.Caption = this.Caption;

            btn.buttonStyle = this.buttonStyle;
            btn.GraphicSize = this.GraphicSize;
            btn.style_Other = this.style_Other.Clone();

            btn.Name = this.Name;
            btn.Mode = this.Mode;
            btn.Config = Config.Clone();
            btn.ID = this.ID;

            btn.TipText = this.TipText;
            btn.Visible = this.Visible;

            if(DeviceId != null)
            {
                btn.DeviceId = DeviceId.Clone();
            }
            return btn;
        }

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumButtonStyle buttonStyle = enumButtonStyle.Plain;
        public ViewFormat style_Other = new ViewFormat("Button");
        public DimmerAction Action = new DimmerAction();

        public DMXButtonInfo()
        {
            ID = Guid.NewGuid();
            Name = "DMX Button";
            Mode = enumWidgetType.DMXButton;

            Config.WidgetSize = new Size(150, 30);
            Caption = "Button";
        }

        public DMXButtonInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.DMXButton;

            Config.WidgetSize = new Size(150, 30);
            Caption = "Button";
        }
        /// <summary>
        /// A WidgetSize of 150 by 30 yields "Size : {150, 30}" after the name line.
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Dimmer Button Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }
    }
}
