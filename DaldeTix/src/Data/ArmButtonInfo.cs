/*
 * Holds the settings of an arm-button widget on top of the shared BaseInfo fields: caption, button
 * style, graphic size, a ViewFormat, an ArmAction and three ActionBase slots that start as
 * NullAction. Both constructors assign a fresh Guid, the ArmButton mode, a 150 by 30 Config size
 * and the caption "Button". Clone builds a new instance and then overwrites its fields from this
 * one, and GetDescription renders a short text summary.
 */
using System;
using System.Drawing;

using DaldeTix.Common;
using DaldeTix.Gallery;


namespace DaldeTix.Data
{
    public class ArmButtonInfo : BaseInfo
    {
        /// <summary>
        /// The copy keeps this object's ID, because the Guid drawn by the constructor is
        /// overwritten. Action, style_Other, Config and a non-null DeviceId are taken from their
        /// own Clone methods instead of being assigned by reference.
        /// </summary>
        public override BaseInfo Clone()
        {
            ArmButtonInfo btn = new ArmButtonInfo();
            btn.Action = (ArmAction)this.Action.Clone();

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

            // DeviceId may be null; the copy then keeps the default DeviceId it got on
            // construction.
            if(DeviceId != null)
            {
                btn.DeviceId = DeviceId.Clone();
            }
            return btn;
        }

        public ActionBase ButtonPressedAction = new NullAction();
        public ActionBase ButtonUpAction = new NullAction();
        public ActionBase ButtonClickAction = new NullAction();
        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumButtonStyle buttonStyle = enumButtonStyle.Plain;
        public ViewFormat style_Other = new ViewFormat("Button");
        public ArmAction Action = new ArmAction();
        public bool ButtonClickType = true;

        public ArmButtonInfo()
        {
            ID = Guid.NewGuid();
            Name = "Arm Button";
            Mode = enumWidgetType.ArmButton;

            Config.WidgetSize = new Size(150, 30);
            Caption = "Button";
        }

        public ArmButtonInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.ArmButton;

            Config.WidgetSize = new Size(150, 30);
            Caption = "Button";
        }
        /// <summary>
        /// Joins a header, a name line and a size line built from the inherited WidgetSize, each
        /// ended by Environment.NewLine. A WidgetSize of 150 by 30 gives the line "Size : {150,
        /// 30}".
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Ar Button Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }
    }
}
