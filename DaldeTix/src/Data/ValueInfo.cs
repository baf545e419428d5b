/*
 * Describes a value-status widget with a path, a transparency flag, a graphic size, a display
 * style and one ViewFormat, on top of the BaseInfo fields. The constructors assign a fresh Guid,
 * the ValueStatus mode and a 150 by 60 size. Clone copies into a new instance, and GetDescription
 * gives a text summary headed "Motor Info Description:".
 */
using System;
using System.Drawing;


namespace DaldeTix.Data
{
    public class ValueInfo : BaseInfo
    {
        /// <summary>
        /// No initializer, so it is null until assigned.
        /// </summary>
        public string path ;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumStaticWidgetStyle Style = enumStaticWidgetStyle.Text;
        public ViewFormat Format = new ViewFormat("Motor Status", Color.Black, Color.White);

        public ValueInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.ValueStatus;

            Config.WidgetSize = new Size(150, 60);
        }

        public ValueInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.ValueStatus;

            Config.WidgetSize = new Size(150, 60);
        }
        /// <summary>
        /// A WidgetSize of 150 by 60 produces "Size : {150, 60}" after the name line.
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Motor Info Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// The copy keeps this object's ID and path. Format and Config are cloned, and a non-null
        /// DeviceId is cloned. GraphicSize is not assigned here, so the copy keeps the standard
        /// size set by its initializer.
        /// </summary>
        public override BaseInfo Clone()
        {
            ValueInfo motor = new ValueInfo();
            motor.Caption = this.Caption;
            motor.ID = this.ID;
            motor.Name = this.Name;
            motor.Mode = this.Mode;
            motor.TipText = this.TipText;
            motor.Visible = this.Visible;
            motor.Style = this.Style;
            motor.isTransparent = this.isTransparent;
            motor.path = this.path;
            motor.Config = Config.Clone();

            motor.Format = this.Format.Clone();

            if(DeviceId != null)
            {
                motor.DeviceId = DeviceId.Clone();
            }
            return motor;

        }
    }
}
