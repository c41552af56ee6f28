using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using System.Windows.Forms;

namespace ROC800_Error_Log_Tool.NET
{
	/// <summary>
	/// The ethernet class is a generic ethernet Winsock class.  This class fascilitates communication 
	/// over an ethernet link using the .NET Socket class.
	/// </summary>
	public class ethernet
	{
		/// <summary>
		/// inBuffer is a byte array of fixed length which holds the incoming data.
		/// dataRecv is a boolean flag set when the incoming datagram is verified as complete and valid.
		/// numBytesRecv holds the total number of incoming bytes received.
		/// </summary>
		private System.Net.Sockets.Socket s;
		private System.Threading.Thread t;
		private Crc crc=new Crc();
		private Hashtable socketHolder=new Hashtable();
		private Hashtable threadHolder=new Hashtable();
		private byte[] inBuffer=new byte[256];
		private bool dataRecv=false;
		private int numBytesRecv=0;

		/// <summary>
		/// The ethernet default constructor is used to define a connection
		/// object.  No arguments are passed or used by the object to implement full functionality. 
		/// </summary>
		public ethernet()
		{
		}

		/// <summary>
		/// The getInbuffer method is used by the calling application to return incoming data that have 
		/// been received over Ethernet.
		/// </summary>
		/// <returns>
		/// Returns a byte array equivalent to the Receive buffer for the socket.
		/// </returns>
		public byte[] getInbuffer()
		{
			// Reading clears the ready flag. The returned array is the same one the receive thread
			// writes into, so the next frame overwrites it.
			dataRecv=false;
			return(inBuffer);
		}

		/// <summary>
		/// The IsDataReady method is used to determine whether any incoming data has been parsed and should be 
		/// retrieved by using the getInbuffer and getNumBytes methods.
		/// </summary>
		/// <returns>
		/// Returns a boolean value indicating whether or not incoming data has been parsed.  It is also
		/// true when the link is down, and then getInbuffer holds an error response (byte 4 is 0xFF).
		/// </returns>
		public bool IsDataReady()
		{
			// This keeps the form responsive while the caller polls in a loop.
			Application.DoEvents();
			// The link counts as down only when no frame is waiting and the receive thread has
			// ended. Byte 4 is then forced to 0xFF so the caller sees an error response.
			bool linkDown=!dataRecv && !t.IsAlive;
			if(linkDown)
				inBuffer[4]=0xFF;
			return(dataRecv || linkDown);
		}

		
		/// <summary>
		/// The getNumBytes method is used to get the number of bytes that were received in the
		/// getInbuffer method. 
		/// </summary>
		/// <returns>
		/// Returns an integer value representing the valid number of bytes received.
		/// </returns>
		public int getNumBytes()
		{
			return(numBytesRecv);
		}

		/// <summary>
		/// The connect method is used to establish an ethernet connection to an IP Address on
		/// the specified port number.
		/// </summary>
		/// <param name="IpAdd">
		/// The address parameter is of type string representing the IP address to connect to.
		/// The format of the input is an IP in the form A1.A2.A3.A4 where A1-A4 must be between 
		/// 0 and 255.
		/// </param>
		/// <param name="IpPort">
		/// The port parameter is an integer value representing the port number to connect to.
		/// The valid values are from 0-65535.  Some of the values are reserved for machine use
		/// only.
		/// </param>
		/// <returns>
		/// Returns a enumerated value.  The value may be OK, BAD_IP, or FAIL.  OK indicates
		/// connection was successful.  BAD_IP indicates that the IP address format is incorrect.
		/// FAIL may be returned if the socket could not be successfully connected for a variety 
		/// of reasons.
		/// </returns>
		public ConnectStatus connect(string IpAdd, int IpPort)
		{
			ConnectStatus returnStatus=ConnectStatus.OK;
			s =  new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				IPAddress ip = IPAddress.Parse(IpAdd);
				IPEndPoint ep = new IPEndPoint(ip, IpPort);

				try
				{
					s.Connect(ep);
					if(s.Connected)
					{
						//start a new thread to handle the listen events on the socket.
						this.t=new Thread(new ThreadStart(this.StartReceive));
						this.t.Start();					
					}
				}
				catch (Exception e)
				{
					//bad or had an error connecting.
					MessageBox.Show(e.ToString());
					returnStatus=ConnectStatus.FAIL;
				}				
			}
			catch(FormatException)
			{
		        // Only IPAddress.Parse throws FormatException here. Connect errors are caught by
		        // the inner handler.
		        returnStatus=ConnectStatus.BAD_IP;
			}
			catch(Exception e)
			{
				returnStatus=ConnectStatus.FAIL;
				MessageBox.Show(e.ToString());
			}
			return(returnStatus);
		}

		/// <summary>
		/// The StartReceive method runs in a thread and listens for incoming datagrams from the ethernet
		/// socket.  The method populates the inBuffer byte array with the incoming data, and sets the 
		/// value of dataRecv to true. 
		/// </summary>
		private void StartReceive()
		{
			byte[] tRecv;
			int Recv;
			for(;;)
			{
				tRecv=new byte[6];
				try
				{
					Recv=ReceiveFull(tRecv);
					// A short header read ends in a 0 read on the next pass, so this is where a
					// closed peer ends the loop.
					if(Recv == 0)
						break;//the device closed the connection
					if(Recv >= 6)
					{
						// Header byte 5 gives the body length, and two more bytes always follow
						// it. For example, a value of 10 means a 12-byte body and an 18-byte
						// frame.
						int packetBodyByte=(tRecv[5])+2;
						byte[] body=new byte[packetBodyByte];
						
						int bodyRecv=ReceiveFull(body);
						// Only frames of at most 256 bytes are stored, so header byte 5 can be at
						// most 248. The body of a larger frame is still read in full so the next
						// header stays aligned, but the frame is dropped.
						if(tRecv.Length+bodyRecv <= inBuffer.Length)
						{
							tRecv.CopyTo(inBuffer, 0);
							Array.Copy(body, 0, inBuffer, tRecv.Length, bodyRecv);
							numBytesRecv=Recv+bodyRecv;		
							dataRecv=true;   
						}
					}
				}
				catch (ThreadAbortException)                     
				{
					//expected behavior if the socket is connected when closing the application.
				}
				catch(SocketException)
				{
				    //the link dropped, or the close method closed the socket: stop receiving.
				    break;
				}
				catch(Exception e)
				{
					// Other errors while still connected are ignored, and receiving continues.
					if(!s.Connected)
					{
						MessageBox.Show(e.ToString());
						break;
					}
				}           
			}
			this.t.Abort();

		}

		private int ReceiveFull(byte[] buffer)
		{
			int total=0;
			// A TCP receive can return fewer bytes than asked for, so this loops until the buffer
			// is full. A return of 0 means the peer closed, and the short count is returned.
			while(total < buffer.Length)
			{
				int n=s.Receive(buffer, total, buffer.Length-total, SocketFlags.None);
				if(n == 0)
					break;
				total+=n;
			}
			return(total);
		}

				/// <summary>
		/// The ethernet.send method sends a byte array with no length indicator to the ethernet
		/// connection.  The array may consist of any number of items.
		/// </summary>
		/// <param name="bArray">
		/// The bArray is a byte array of the datagram to be sent.  Each byte is
		/// an unsigned byte between 0 and 255.
		/// </param>
		public void send(byte[] bArray)
		{
			//calculate CRC
			long sendCRC16=crc.CalculateCRC(bArray);
			// The last two bytes of the array are overwritten with the CRC, so the caller must
			// reserve them. For example, 0x1234 is stored as 0x34 then 0x12.
			bArray[bArray.Length-2]=System.Convert.ToByte(sendCRC16 % 256);//low byte
			bArray[bArray.Length-1]=System.Convert.ToByte(sendCRC16 / 256);//high byte
			s.Send(bArray);
		}

		/// <summary>
		/// The ethernet.close method closed the socket and thread resources previously established
		/// when connecting.
		/// </summary>
		public void close()
		{
			try
			{
				// Closing the socket first makes a blocked receive throw SocketException, which
				// ends the receive loop.
				if(s!=null)
					s.Close();
				if(t!=null)
					t.Abort();
			}
			catch(ThreadAbortException)
			{
				//catch the error if the thread was in the correct operational state
			}
			catch(NullReferenceException)
			{
			    //catch the exception thrown by the close method when trying to kill the thread
			}
			catch(Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// This value is an enumerated ConnectStatus value used to indicate the result of
		/// the ethernet.connect method.  The valid values are 
		/// OK, BAD_IP, and FAIL.
		/// </summary>
		public enum ConnectStatus
		{
			OK,
			BAD_IP,
			FAIL
		}
	}
}
