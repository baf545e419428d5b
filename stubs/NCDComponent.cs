// Stand-in (stubs/): a small working replacement for the NCD relay component that frmMain uses.
// It holds only the members that frmMain calls and speaks the boards' command bytes over a real
// System.IO.Ports.SerialPort.
using System.IO.Ports;

namespace NCD
{
  public class NCDComponent
  {
    private SerialPort mSerialPort = new SerialPort();
    private R2x mR2x;
    private R8xPro mR8xPro;
    private ProXR mProXR;

    public NCDComponent()
    {
      this.mR2x = new R2x(this);
      this.mR8xPro = new R8xPro(this);
      this.mProXR = new ProXR(this);
    }

    public SerialPort SerialPort { get { return this.mSerialPort; } }
    public string PortName { set { this.mSerialPort.PortName = value; } }
    public int BaudRate { set { this.mSerialPort.BaudRate = value; } }

    public R2x R2x { get { return this.mR2x; } }
    public R8xPro R8xPro { get { return this.mR8xPro; } }
    public ProXR ProXR { get { return this.mProXR; } }

    public void OpenPort()
    {
      if (!this.mSerialPort.IsOpen)
      {
        this.mSerialPort.Open();
      }
    }

    public void ClosePort()
    {
      if (this.mSerialPort.IsOpen)
      {
        this.mSerialPort.Close();
      }
    }

    /// <summary>
    /// Writes one command to the board.
    /// </summary>
    internal void Send(params byte[] command)
    {
      this.mSerialPort.Write(command, 0, command.Length);
    }

    /// <summary>
    /// Reads the board's one-byte answer; throws TimeoutException when none comes within
    /// SerialPort.ReadTimeout.
    /// </summary>
    internal byte ReadAnswer()
    {
      return (byte)this.mSerialPort.ReadByte();
    }
  }
}
