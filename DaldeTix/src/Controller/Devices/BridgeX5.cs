/*
 * Sends commands to a relay and analog board over mCom. EncodeApiPackage wraps each command in a
 * frame of 0xAA, payload length, payload and a checksum byte. A reply is accepted only when the
 * gathered bytes form exactly one such frame. The relay, scan and AD methods run their exchange
 * between mCom.WaitOne and ReleaseOne and swallow errors, so status readers report -1 and
 * ScanLines null instead of throwing. Most of those that read a reply Purge first so leftover
 * bytes cannot spoil the exact-length match.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

using DaldeTix.Data;
using DaldeTix.Debug;
using DaldeTix.Controller.Data;
using DaldeTix.Common;
using DaldeTix.Controller.Devices.NCD;

namespace DaldeTix.Controller.Devices{
	class BridgeX5 : NcdBase{
		private static object objLock = new object();
		
		public BridgeX5(NcdDeviceConfig cfg) : base(cfg){			
		}

		/// <summary>
		/// Requests dataLength bytes from addr on port and returns the decoded reply payload, or
		/// null when mCom is closed or no valid frame arrives. Port 1 becomes 0x33, and addr 0x20
		/// becomes 0x41, one above the 0x40 that Write sends. The byte casts keep only the low 8
		/// bits, so an addr above 127 wraps.
		/// </summary>
		public byte[] ReadData(byte port, byte addr, byte dataLength){
			if(mCom.IsOpen){

				byte[] bytes = new byte[5];
				bytes[0] = 0xBC;
				bytes[1] = (byte)(port + 0x32);
				bytes[2] = 0x01;
				bytes[3] = (byte)(addr*2+1);
                bytes[4] = dataLength;
				this.WriteBytes(bytes);
				byte[] data = ReadApiBytes();
				if(data!=null)return data;
				
			}
			return null;
		}


		//Write
		public bool Write(byte port, byte addr, params byte[] buffer){
			// Returns true only when the first byte of the decoded reply is 0x55; a closed port, a
			// missing or invalid reply or any other first byte gives false. For buffer {0x10,
			// 0x20} on port 0 at addr 0x20 the payload is BC 32 03 40 10 20 00, because the length
			// byte counts the address plus the data. A null buffer sends length 1 with no data.
			bool success = false;
			if( mCom.IsOpen ){
				int sendByteCount = 0;
				if(buffer != null){
					sendByteCount = buffer.Length;
				}
				byte[] bytes = new byte[sendByteCount+5];//+cmd、端口、长度、addr、后缀
				bytes[0] = 0xBC;
				bytes[1] = (byte)(port+0x32);
				bytes[2] = (byte)(sendByteCount+1);
				bytes[3] = (byte)(addr*2);			
				bytes[4+sendByteCount] = 0x00;//数据后置位=0			
				for(int i=0;i<sendByteCount;i++){
					bytes[4+i] = buffer[i];
				}		
				this.WriteBytes(bytes);		

				bytes = this.ReadApiBytes();
				if(bytes!=null)if(bytes[0] == 0x55) success = true;


			}
			return success;
		}
		
		//Relay
		public override void _TurnOnRelay(RelayAction info){
			// Sends 254, RelayID + 108 and BankID, so RelayID 3 goes out as 111, and then reads
			// the reply only to drain it. Purge comes first because ReadApiBytes accepts only a
			// buffer that is exactly one frame, and stray bytes would make it fail. The catch
			// swallows everything, so ReleaseOne is reached after any error.
			this.mCom.WaitOne();
			try{
				this.mCom.Purge();
				this.WriteBytes((byte)254, (byte)(info.RelayID + 108), info.BankID);
				mCom.Sleep(50);
				this.ReadApiBytes();
			}catch{

			}
			this.mCom.ReleaseOne();
		}

		/// <summary>
		/// Same exchange as _TurnOnRelay with offset 100, so RelayID 3 goes out as 103.
		/// </summary>
		public override void _TurnOffRelay(RelayAction info){
			this.mCom.WaitOne();
			try{
				this.mCom.Purge();
				this.WriteBytes((byte)254, (byte)(info.RelayID + 100), info.BankID);
				mCom.Sleep(50);
				this.ReadApiBytes();
			}catch{

			}	
			this.mCom.ReleaseOne();
		}

		/// <summary>
		/// Asks for the status of bank BankID, sending bank 1 when BankID is 0, and returns the
		/// single reply byte from ReadApiByte; if that throws, result stays -1.
		/// </summary>
		public override int _GetRelayStatus(RelayAction info){
			int result = -1;
			this.mCom.WaitOne();

			try{
				this.mCom.Purge();
				if(info.BankID != 0){
					this.WriteBytes((byte)254, (byte)124, info.BankID);
				}else{
					this.WriteBytes((byte)254, (byte)124, 1);
				}
				Thread.Sleep(10);	
				result = this.ReadApiByte();

			}catch(Exception){
				
			}
			this.mCom.ReleaseOne();
			return result;
		}


		/// <summary>
		/// Sends 254, 175, 0, 4 and returns the decoded reply payload, or null if no valid frame
		/// came back or anything threw. The locked flag makes ReleaseOne run only after WaitOne has
		/// returned.
		/// </summary>
		public override byte[] ScanLines(ActionBase info){
			byte[] result;
			bool locked = false;
            try
            {
                byte len = 4;
                result = new byte[len+1];
                mCom.WaitOne();
                locked = true;

                WriteBytes((byte)254, (byte)175, (byte)0, (byte)len);
                mCom.Sleep(50);
                result = ReadApiBytes();
            }
            catch (Exception)
            {
                result = null;
            }
            if(locked)mCom.ReleaseOne();
			return result;
		}		

		//AD Channel:
		public override int GetAdStatus(UpdateADAction info){
			// Sends command 150 plus ADChannel, so channel 2 sends 152, and returns the reply byte
			// or -1.
			int result = -1;
			this.mCom.WaitOne();

			try{
				this.mCom.Purge();
				this.WriteBytes((byte)254, (byte)(info.ADChannel + 150));
				Thread.Sleep(10);	
				result = this.ReadApiByte();

			}catch(Exception){
				result = -1;
			}
			this.mCom.ReleaseOne();
			return result;
		}

		/// <summary>
		/// Sends fixed command 195 with the channel as its own byte, e.g. 254, 195, 2 for channel
		/// 2; -1 on failure.
		/// </summary>
		int GetUxdAdStatus(UpdateADAction info){
			int result = -1;
			mCom.WaitOne();

			try{

				mCom.Purge();
				WriteBytes((byte)254, (byte)195, (byte)info.ADChannel);
				Thread.Sleep(10);	
				result = ReadApiByte();
					
				
			}catch(Exception){
				result = -1;
			}
			mCom.ReleaseOne();
			return result;
		}
		
		//LOGIC
		//Interface for logic
		//Turn On relay only
		public override void TurnOnRelayOnly(RelayAction info){
			// Sends command 140 with a flag byte that ByteLib.SetBit builds from 0 with value 1 at
			// position RelayID, then reads and discards a one-byte reply. SetRelayStatus uses the
			// same command with a status byte supplied by the caller.
			this.mCom.WaitOne();
			try{
				this.mCom.Purge();
				byte relayFlag = ByteLib.SetBit(0, (byte)info.RelayID, (byte)1);
				this.WriteBytes((byte)254, (byte)140, relayFlag, info.BankID);
				this.ReadApiByte();
			}catch{
				
			}
			this.mCom.ReleaseOne();
		}

		//Turn Off relay only
		public override void TurnOffRelayOnly(RelayAction info){
			// Mirrors TurnOnRelayOnly, starting from 0xFF with value 0 at RelayID. It neither
			// purges nor reads a reply, so any reply stays in the input until a later Purge or
			// read.
			this.mCom.WaitOne();
			try{
				byte relayFlag = ByteLib.SetBit(0xFF, (byte)info.RelayID, (byte)0);
				this.WriteBytes((byte)254, (byte)140, relayFlag, info.BankID);
			}catch{							
			}
			this.mCom.ReleaseOne();
		}

		//Turn all relays on
		public override void TurnAllOn(RelayAction info){
			// Sends 254, 130, BankID without reading a reply; TurnAllOff and ToggleAllRelays below
			// differ only in the command byte, 129 and 131.
			this.mCom.WaitOne();
			try{
				this.WriteBytes((byte)254, (byte)130, info.BankID);
			}catch{							
			}
			this.mCom.ReleaseOne();
		}

		//Turn all relays off
		public override void TurnAllOff(RelayAction info){
			this.mCom.WaitOne();
			try{
				this.WriteBytes((byte)254, (byte)129, info.BankID);
			}catch{							
			}
			this.mCom.ReleaseOne();
		}

		//Toggle all relays
		public override void ToggleAllRelays(RelayAction info){
			this.mCom.WaitOne();
			try{
				this.WriteBytes((byte)254, (byte)131, info.BankID);
			}catch{}
            mCom.ReleaseOne();
		}

		//Set Relay Status directly
		public override void SetRelayStatus(RelayAction info){
			// RelayStatus goes out unchanged as the flag byte of command 140 for BankID; no reply
			// is read.
			this.mCom.WaitOne();
			try{
				this.WriteBytes((byte)254, (byte)140, info.RelayStatus, info.BankID);
			}catch{
			}
			this.mCom.ReleaseOne();			
		}
		
		
		//Commun basic methods implementation

		//Write data with encoded
		void WriteBytes(params byte[] data){
			// Every command in this class passes through here, so ReadData's and Write's 0xBC
			// payloads also end up inside an 0xAA frame.
			byte[] sendBytes = EncodeApiPackage(data);
			this.mCom.WriteBytes(sendBytes);
		}

		//Receive api reply package
		byte[] ReadApiBytes(){
            // Appends each of up to 5 reads to the buffer and tries to decode after every read,
            // returning as soon as the bytes form one whole frame. This rebuilds a reply that
            // arrives split across reads. If extra bytes follow a frame, every later attempt fails
            // and null is returned.
            ArrayList retList = new ArrayList();
            for (int i = 0; i < 5; i++)
            {
                byte[] data = ReadBytes();
                retList.AddRange(data);
                byte[] ret = (byte[])retList.ToArray(typeof(byte));
                byte[] decodedData = DecodedApiPackage(ret);
                if (decodedData != null)
                {
                    return decodedData;
                }
                Thread.Sleep(0);
            }
            return null;
        }

		//Receive a 1 data api reply package
		byte ReadApiByte(){
            // Collects up to 5 reads and stops once exactly 4 bytes are held, the size of a frame
            // with a one-byte payload (0xAA, 1, value, checksum). It decodes what it has and
            // returns that value; otherwise it throws, and every caller here catches that.
            ArrayList retList = new ArrayList();
            for (int i = 0; i < 5; i++)
            {
                byte[] data = ReadBytes();
                retList.AddRange(data);
                if (retList.Count == 4)
                {
                    //Received
                    break;
                }
                Thread.Sleep(0);
            }

            byte[] ret = (byte[])retList.ToArray(typeof(byte));
            if (ret != null)
            {
                byte[] decodedData = DecodedApiPackage(ret);
                if (decodedData != null)
                {
                    return decodedData[0];
                }
            }
            throw new Exception("Read API data error");
        }

        //Read data
        byte[] ReadBytes(){
			return this.mCom.ReadAll();
		}		

		//Encode a send data to package
		byte[] EncodeApiPackage(params byte[] data){
			// Builds 0xAA, length, payload and checksum, so payload 254, 111, 1 becomes AA 03 FE
			// 6F 01 followed by the checksum. The checksum is computed over the whole array while
			// its last slot is still 0, and DecodedApiPackage repeats that when checking replies.
			byte[] result = new byte[data.Length+3];//header+len+checksum
			result[0] = 0xAA;
			result[1] = (byte)data.Length;
			Array.Copy(data, 0, result, 2, data.Length);//Fill data

			byte csBit = ByteLib.CheckSum_A_B(result);//Checksum

			result[data.Length+2] = csBit;

			return result;
		}

		//Filter the reply buffer, return when found one data package
		byte[] DecodedApiPackage(params byte[] data){
			// Only a buffer holding exactly one package with no trailing bytes is accepted; a
			// partial read shorter than header, length and checksum is not a package yet.
			if(data.Length < 3 || data[0] != 0xAA){
				return null;
			}
			int len = data[1];
			if(data.Length != len+3){
				return null;
			}
			byte[] ret = new byte[len];
			Array.Copy(data, 2, ret, 0, len);//copy data

			// Zeroing the checksum slot reproduces how EncodeApiPackage computed the sum; this
			// modifies the caller's array.
			byte checksum = data[len+2];
			data[len+2] = 0;
			byte chsum = ByteLib.CheckSum_A_B(data);
			if(chsum == checksum){
				return ret;//Data return
			}else return null;
		}
	}
}
