/*
 * Defines a motor status record and a motor-status widget. The record holds four integer readings
 * and can copy itself. The widget has a motor number, a display style, one ViewFormat, a path and
 * a transparency flag, on top of the BaseInfo fields. The constructors assign a fresh Guid, the
 * MotorStatus mode and a 150 by 60 size. Clone copies into a new instance, and GetDescription
 * gives a text summary.
 */
using System;
using System.Drawing;


namespace DaldeTix.Data
{
    public class MotorStatus
    {
        public int MotorID;
        public int Direction ;
        public int Accel;
        public int Speed;

        /// <summary>
        /// Copies all four integers into a new record, so the two records change independently.
        /// </summary>
        public MotorStatus Clone()
        {
            MotorStatus m = new MotorStatus();
            m.MotorID = this.MotorID;
            m.Direction = this.Direction;
            m.Accel = this.Accel;
            m.Speed = this.Speed;

            return m;
        }
    }
    public class MotorStatusInfo : BaseInfo
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public string path ;
        public bool isTransparent = false;

        public enumWidgetSize GraphicSize = enumWidgetSize.standard;
        public enumStaticWidgetStyle Style = enumStaticWidgetStyle.Text;
        /// <summary>
        /// The default format shows "Motor Status" in black and white.
        /// </summary>
        public ViewFormat Format = new ViewFormat("Motor Status", Color.Black, Color.White);

        public int MotorID = 0;

        public MotorStatusInfo()
        {
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.MotorStatus;

            Config.WidgetSize = new Size(150, 60);
        }

        public MotorStatusInfo(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.MotorStatus;

            Config.WidgetSize = new Size(150, 60);
        }
        /// <summary>
        /// A WidgetSize of 150 by 60 gives the size line "Size : {150, 60}".
        /// </summary>
        public override string GetDescription()
        {
            string desc = "Motor Info Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;

            desc += "Name: " + Name + Environment.NewLine;
            desc += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;

            return desc;
        }


        /// <summary>
        /// path is a string and is shared safely.
        /// </summary>
        public override BaseInfo Clone()
        {
            // Fills a new instance field by field and overwrites its fresh Guid with this object's
            // ID. Format and Config are cloned, while a non-null DeviceId is cloned and a null one
            // leaves the constructor's default.
            MotorStatusInfo motor = new MotorStatusInfo();
            motor.MotorID = this.MotorID;
            motor.Caption = this.Caption;
            motor.ID = this.ID;
            motor.Name = this.Name;
            motor.Mode = this.Mode;
            motor.TipText = this.TipText;
            motor.Visible = this.Visible;
            motor.Style = this.Style;
            motor.GraphicSize = this.GraphicSize;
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
