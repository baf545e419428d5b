/*
 * Holds the settings of a scan-channel widget and can describe or copy itself. It stores the
 * number format, background transparency, graphic size, relay status style and three status
 * formats: Close in red and white, Open in green and white, and "???" for any other state. It also
 * stores an optional resource link. Both constructors give each instance a new Guid, the
 * ScanChannel mode and a 150 by 30 size in Config. GetDescription builds a short text report, and
 * Clone copies the fields into a new instance.
 */
using System;
using System.Drawing;
using DaldeTix.WidgetPrj;
using DaldeTix.Gallery;

namespace DaldeTix.Data
{
    /// <summary>
    /// Scan通道设置
    /// </summary>
    public class ScanChannelInfo : BaseInfo
    {
        /// <summary>
        /// 数据显示格式,10进制/16进制
        /// </summary>
        public emDataFormat DataFormat = emDataFormat.Dec;
        /// <summary>
        /// 是否透明背景
        /// </summary>
        public bool isTransparent = false;

        /// <summary>
        /// 零件的图形尺寸
        /// </summary>
        public enumWidgetSize GraphicSize = enumWidgetSize.standard;


        /// <summary>
        /// 继电器状态显示类型
        /// </summary>
        public enumRelayStatusStyle statusStyle = enumRelayStatusStyle.Text;



        /// <summary>
        /// 状态格式 - CLOSE
        /// </summary>
        public ViewFormat style_Close = new ViewFormat("Close", Color.Red, Color.White);
        /// <summary>
        /// 状态格式 - OPEN
        /// </summary>
        public ViewFormat style_Open = new ViewFormat("Open", Color.Green, Color.White);
        /// <summary>
        /// 状态格式
        /// </summary>
        public ViewFormat style_Other = new ViewFormat("???");

        /// <summary>
        /// 资源文件的URL (仓库管理)
        /// </summary>
        public ResourceLink ResourceLink = null;

        

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ScanChannelInfo()
        {
            // Every new instance gets its own Guid and starts with a 150 by 30 widget size.
            ID = Guid.NewGuid();
            Name = "Default";
            Mode = enumWidgetType.ScanChannel;
            Config.WidgetSize = new Size(150, 30);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ScanChannelInfo(string name)
        {
            // Same setup as the default constructor, except the caller's name is stored as given,
            // with no check.
            ID = Guid.NewGuid();
            Name = name;
            Mode = enumWidgetType.ScanChannel;
            Config.WidgetSize = new Size(150, 30);
        }

        /// <summary>
        /// 窗口组件信息
        /// </summary>
        public override string GetDescription()
        {
            // Each line ends with Environment.NewLine, so a width of 150 and a height of 30 print
            // as "Size : {150, 30}".
            string str = "Scan Status Description:" + Environment.NewLine + "----------------------" + Environment.NewLine;
            str += "Name: " + Name + Environment.NewLine;
            str += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + Environment.NewLine;
            return str;
        }

        /// <summary>
        /// 克隆
        /// </summary>
        public override BaseInfo Clone()
        {
            // The constructor's new Guid and default Config are overwritten below, so the copy
            // carries the source's ID.
            ScanChannelInfo info = new ScanChannelInfo();
            info.Caption = Caption;
            info.ID = ID;
            info.Name = Name;
            info.Mode = Mode;
            info.TipText = TipText;
            info.Visible = Visible;
            info.statusStyle = statusStyle;
            info.DataFormat = DataFormat;
            info.isTransparent = isTransparent;

            // Each style and Config is set from the source's Clone() result, not from the source's
            // own reference.
            info.style_Other = style_Other.Clone();
            info.style_Open = style_Open.Clone();
            info.style_Close = style_Close.Clone();
            info.Config = Config.Clone();
            info.GraphicSize = GraphicSize;
            

            // When DeviceId or ResourceLink is null, the copy keeps its constructor value, which
            // is null for ResourceLink.
            if (DeviceId != null)
            {
                info.DeviceId = DeviceId.Clone();
            }

            if (ResourceLink != null)
            {
                info.ResourceLink = ResourceLink.Clone();
            }

            return info;
        }




    }

}
