namespace DaldeTix.Common.Phidgets
{
    /// <summary>
    /// 定义Phidgets Encoder接口
    /// </summary>
    public interface IPhidgetsEncoder
    { 
        /// <summary>
        /// 取得当前Encoder位置讯息
        /// </summary>
        int[] Position { get; }

        /// <summary>
        /// 取得Phidgets装置是否开启
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// 初始化Phidgets装置
        /// </summary>
        bool InitDevice();
    }
}
