using System;
using System.Globalization;

namespace CUSBLib
{
	/// <summary>
	/// One HID device chosen by its vendor and product IDs, reached through feature reports.
	/// Nothing is opened until EnabledDevice runs.
	/// </summary>
	public class SpecifiedHidUsbDevice : IDisposable
	{
		private int m_iVendorID;
		private int m_iProductID;
		private int m_iFeatureReportLength;
		private bool m_blConnect;
		private HidDeviceIO m_oHid;

		public event DataRecievedEventHandler DataReceive;
		public event DataSendEventHandler DataSend;
		public event EventHandler OnDeviceConnect;
		public event EventHandler OnDeviceDisconnect;

		/// <summary>
		/// The IDs are hex strings such as "04D8". One that is not hex reads as 0, which no device
		/// answers.
		/// </summary>
		public SpecifiedHidUsbDevice(string sVID, string sPID)
		{
			int.TryParse(sVID, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out m_iVendorID);
			int.TryParse(sPID, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out m_iProductID);
			m_iFeatureReportLength = 0;
			m_blConnect = false;
			m_oHid = new HidDeviceIO();
		}

		public int FeatureReportLength
		{
			get
			{
				return m_iFeatureReportLength;
			}
		}

		public bool ConnectStatus
		{
			get
			{
				return m_blConnect;
			}
		}

		/// <summary>
		/// Opens the device, closing it first when it is already open. Raises OnDeviceConnect and
		/// returns true when it is found, else raises OnDeviceDisconnect and returns false.
		/// </summary>
		public bool EnabledDevice()
		{
			m_oHid.Close();
			m_blConnect = m_oHid.Open(m_iVendorID, m_iProductID, out m_iFeatureReportLength);

			if(m_blConnect)
			{
				if(OnDeviceConnect != null) OnDeviceConnect(this, EventArgs.Empty);
			}
			else
			{
				if(OnDeviceDisconnect != null) OnDeviceDisconnect(this, EventArgs.Empty);
			}

			return m_blConnect;
		}

		public bool SetFeature(byte[] arrbData)
		{
			bool blRes = m_blConnect && m_oHid.SetFeature(arrbData);

			if(!blRes) DeviceLost();

			if(DataSend != null)
			{
				if(blRes) DataSend(this, new DataSendEventArgs(m_blConnect, arrbData));
				else DataSend(this, new DataSendEventArgs(m_blConnect, true));
			}

			return blRes;
		}

		/// <summary>
		/// Reads one feature report of FeatureReportLength bytes. Returns null on failure.
		/// </summary>
		public byte[] GetFeature()
		{
			byte[] arrbData = new byte[m_iFeatureReportLength];
			bool blRes = m_blConnect && m_oHid.GetFeature(arrbData);

			if(!blRes)
			{
				DeviceLost();
				arrbData = null;
			}

			if(DataReceive != null)
			{
				if(blRes) DataReceive(this, new DataRecievedEventArgs(m_blConnect, arrbData));
				else DataReceive(this, new DataRecievedEventArgs(m_blConnect, true));
			}

			return arrbData;
		}

		/// <summary>
		/// A transfer that fails on an open device means the device is gone.
		/// </summary>
		private void DeviceLost()
		{
			if(!m_blConnect) return;

			m_oHid.Close();
			m_blConnect = false;
			if(OnDeviceDisconnect != null) OnDeviceDisconnect(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			m_oHid.Close();
			m_blConnect = false;
		}
	}
}
