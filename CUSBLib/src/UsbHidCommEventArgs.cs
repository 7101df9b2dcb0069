/*
 * Event argument types for received and sent data. Each one carries either a byte payload or an
 * exception flag, together with an enabled status.
 */
using System;



namespace CUSBLib
{
	public class DataRecievedEventArgs:EventArgs
	{	
		private byte[] m_bRecieved;
		private bool m_bException;
		private bool m_bEnabled;


		/// <summary>
		/// Payload form: Exception is always false. The array reference is kept as given, not
		/// copied.
		/// </summary>
		public DataRecievedEventArgs(bool bEnabled,byte[] bRecieved)
		{
			m_bEnabled = bEnabled;
			m_bRecieved = bRecieved;
			m_bException = false;
		}

		/// <summary>
		/// Status form: Recieved is null, so handlers should check Exception before reading bytes.
		/// </summary>
		public DataRecievedEventArgs(bool bEnabled,bool bException)
		{
			m_bEnabled = bEnabled;
			m_bException = bException;
			m_bRecieved = null;
		}

		public byte[] Recieved
		{
			get
			{
				return m_bRecieved;
			}
		}

		public bool Exception
		{
			get
			{
				return m_bException;
			}
		}

		public bool EnabledStatus
		{
			get
			{
				return m_bEnabled;
			}
		}
	}

	public class DataSendEventArgs:EventArgs
	{	
		private byte[] m_bSent;
		private bool m_bException;
		private bool m_bEnabled;


		public DataSendEventArgs(bool bEnabled,byte[] bSent)
		{
			m_bEnabled = bEnabled;
			m_bSent = bSent;
			m_bException = false;
		}

		public DataSendEventArgs(bool bEnabled,bool bException)
		{
			m_bEnabled = bEnabled;
			m_bException = bException;
			m_bSent = null;
		}

		/// <summary>
		/// Despite its name, this returns the sent bytes.
		/// </summary>
		public byte[] Recieved
		{
			get
			{
				return m_bSent;
			}
		}

		public bool Exception
		{
			get
			{
				return m_bException;
			}
		}

		public bool EnabledStatus
		{
			get
			{
				return m_bEnabled;
			}
		}
	}

}
