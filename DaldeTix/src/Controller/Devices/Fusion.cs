/*
 * Shares BridgeX5's framing: each command is wrapped as 0xAA, length, payload and checksum, and a
 * reply counts only when the gathered bytes form exactly one frame. Relay, scan and AD methods run
 * between mCom.WaitOne and ReleaseOne, swallow errors and return -1 or null on failure. Unlike
 * BridgeX5, ReadApiBytes always performs all 5 reads before decoding. AD channels 8 and up are
 * read by ReadADS1115 using the action's I2C address, port and channel.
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
	class Fusion : NcdBase{
		private static object objLock = new object();
		
		public Fusion(NcdDeviceConfig cfg) : base(cfg){			
		}

		//Relay
		public override void _TurnOnRelay(RelayAction info){
			// Purges, then sends 254, RelayID + 108, BankID, so RelayID 0 goes out as 108; the
			// reply is read only to drain it.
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
		/// Same as _TurnOnRelay with offset 100.
		/// </summary>
		public override void _TurnOffRelay(RelayAction info){
			this.mCom.WaitOne();
			try{
				this.mCom.Purge();
				this.WriteBytes((byte)254, (byte)(info.RelayID + 100), info.BankID);
                mCom.Sleep(50);
                ReadApiBytes();
			}catch{

			}	
			this.mCom.ReleaseOne();
		}

		/// <summary>
		/// Sends status command 124 for BankID, using bank 1 when BankID is 0. It waits 30 ms and
		/// returns the reply byte, or -1 when ReadApiByte throws.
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
				Thread.Sleep(30);	
				result = this.ReadApiByte();

			}catch(Exception){
				
			}
			this.mCom.ReleaseOne();
			return result;
		}


		/// <summary>
		/// Sends 254, 175, 0, 4 and returns the decoded payload or null; locked makes ReleaseOne
		/// follow only a completed WaitOne.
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
			// Channels 0 to 7 use command 150 plus the channel after a Purge, so channel 5 sends
			// 155; channel 8 and above go to ReadADS1115. Any exception yields -1.
			int result = -1;
			this.mCom.WaitOne();

			try{
				if(info.ADChannel < 8){
					this.mCom.Purge();
					this.WriteBytes((byte)254, (byte)(info.ADChannel + 150));
					Thread.Sleep(10);	
					result = this.ReadApiByte();
				}else{
					result = ReadADS1115(info);
				}
			}catch(Exception){
				result = -1;
			}
			this.mCom.ReleaseOne();
			return result;
		}

		int ReadADS1115(UpdateADAction act){
			// Sends three frames in the 0xBC layout of BridgeX5.Write and ReadData: 1, 0xC4 +
			// I2CChannel*0x10, 0x53 written to addr, then 0 written to addr, then a 2-byte read
			// from addr + 1. For I2CAddress 0x48, addr is 0x90 and the read goes to 0x91;
			// I2CChannel 1 gives 0xD4.
			byte addr = (byte)(act.I2CAddress*2);
			WriteBytes((byte)0xBC, (byte)(0x32+act.I2CPort), (byte)0x04, addr, (byte)1, (byte)(0xC4+act.I2CChannel*0x10), (byte)0x53, (byte)0);
			System.Threading.Thread.Sleep(200);

			WriteBytes((byte)0xBC, (byte)(0x32+act.I2CPort), (byte)0x02, addr, (byte)0, (byte)0);
			System.Threading.Thread.Sleep(200);
			// Any replies to the two writes are never read, so Purge drops them; left in place
			// they would precede the data frame and ReadApiBytes could not decode it.
			this.mCom.Purge();
			WriteBytes((byte)0xBC, (byte)(0x32+act.I2CPort), (byte)0x01, (byte)(addr+1), (byte)2);
			System.Threading.Thread.Sleep(200);
			byte[] ret = ReadApiBytes();
			if(ret != null){
				// The two bytes form a big-endian signed 16-bit value, and >> 7 keeps its sign. FF
				// 80 gives 65408, then -128, then -1; 40 00 gives 16384, then 128. A missing reply
				// also returns -1, so the caller cannot tell it apart from that reading.
				int val = (int)(ret[0]*256 + ret[1]);
				if(val > 32767)val -= 65536;
				return val >> 7;
			}
			return -1;
		}

		/// <summary>
		/// Sends 254, 195 and the channel as a separate byte instead of adding it to the command;
		/// -1 on failure.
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
			// Sends command 140 with a flag byte that ByteLib.SetBit builds from 0 with RelayID
			// set to 1; the one-byte reply is read and discarded.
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
			// Starts from 0xFF with RelayID set to 0 and reads no reply, so any reply stays until
			// a later Purge or read.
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
			// Bank commands that read no reply: 130 here, 129 in TurnAllOff and 131 in
			// ToggleAllRelays.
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
			// RelayStatus goes out unchanged as the flag byte of command 140.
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
			// Every command here passes through this method, including ReadADS1115's 0xBC frames,
			// which end up inside an 0xAA frame.
			byte[] sendBytes = EncodeApiPackage(data);
			this.mCom.WriteBytes(sendBytes);
		}

		//Receive api reply package
		byte[] ReadApiBytes(){
			// Always does 5 reads, sleeping 30 ms after each empty or null read, and only then
			// decodes the whole collection once. A reply spread over several reads is joined, but
			// any byte beyond one frame makes decoding fail and null is returned.
			ArrayList retList = new ArrayList();
			for(int i=0; i<5; i++){
				byte[] data = ReadBytes();
				if(data!=null){
					if(data.Length>0)retList.AddRange(data);
					else Thread.Sleep(30);
				}else Thread.Sleep(30);
				Thread.Sleep(0);
			}
			
			byte[] ret = (byte[])retList.ToArray(typeof(byte));
			if(ret.Length>0){
				byte[] decodedData = DecodedApiPackage(ret);
				if(decodedData != null){
					return decodedData;

				}

			}
			return null;
		}

		//Receive a 1 data api reply package
		byte ReadApiByte(){
			// Collects up to 5 reads, sleeping 10 ms after a null read, and stops when exactly 4
			// bytes are held, the size of a one-byte-payload frame. A decoded frame yields its
			// first payload byte; otherwise an exception leaves this method, and every caller here
			// catches it.
			byte[] decodedData = null;
			try{
				ArrayList retList = new ArrayList();
				for(int i=0; i<5; i++){
					byte[] data = ReadBytes();
					if(data != null)retList.AddRange(data);
					else Thread.Sleep(10);
					if(retList.Count==4){
						//Received
						break;
					}
					Thread.Sleep(0);
				}

				byte[] ret = (byte[])retList.ToArray(typeof(byte));
				if(ret != null){
					if(ret.Length>0){
						decodedData = DecodedApiPackage(ret);
						if(decodedData != null){
							return decodedData[0];
						}						
					}

				}
			}catch(Exception){
			}
			return decodedData[0];
		}

		//Read data
		byte[] ReadBytes(){
			return this.mCom.ReadAll();
		}		

		//Encode a send data to package
		byte[] EncodeApiPackage(params byte[] data){
			// Payload 254, 130, 1 becomes AA 03 FE 82 01 plus a checksum that is taken while the
			// last byte is still 0.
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
			// Callers pass only non-empty buffers. The buffer must be exactly one frame of len + 3
			// bytes, and its checksum slot is zeroed in place so the sum is recomputed the way
			// EncodeApiPackage made it.
			if(data[0] != 0xAA){
				return null;
			}
			int len = data[1];
			if(data.Length != len+3){
				return null;
			}
			byte[] ret = new byte[len];
			Array.Copy(data, 2, ret, 0, len);//copy data

			byte checksum = data[len+2];
			data[len+2] = 0;
			byte chsum = ByteLib.CheckSum_A_B(data);
			if(chsum == checksum){
				return ret;//Data return
			}else return null;
		}
	}
}
