/*
 * Wraps a single SpecifiedHidUsbDevice, built from uppercase vendor and product ID strings, and
 * re-raises its data and connection events as this component's own events. Callers either set
 * Vendor_ID and Product_ID and then call CreateSpecifedUsbPort, or pass the IDs to
 * CreateOtherSpecifedUsbPort. ReCreateSpecifedUsbPortUsbPort tears the device down and builds it
 * again from the stored IDs. Every path that replaces or disposes the device first detaches the
 * four handlers, so a discarded device no longer calls into this component.
 */
using System;
using System.ComponentModel;

namespace CUSBLib
{
    public class UsbHidComm : System.ComponentModel.Component
    {		
		/// <summary>
		/// Holds either string.Empty or an uppercased ID; the create methods treat empty as "not
		/// set".
		/// </summary>
		private string m_sProductID;
		private string m_sVendorID;

		/// <summary>
		/// Stays null until one of the create methods runs. This component owns the device and
		/// disposes it when replacing it or in Dispose.
		/// </summary>
		private SpecifiedHidUsbDevice m_SpecifiedDevice;

		public string Product_ID
		{
			// Uppercasing here lets CreateOtherSpecifedUsbPort compare IDs with case-sensitive
			// Equals. For example, setting "04d8" stores "04D8", which matches a later "04d8"
			// argument once that argument is uppercased.
			set
			{
				if(value == string.Empty)
				{
					m_sProductID = string.Empty;
				}
				else
				{
					m_sProductID = value.ToUpper();
				}
			}
			get
			{
				return m_sProductID;
			}
		}
		
		public string Vendor_ID
		{
			set
			{
				if(value == string.Empty)
				{
					m_sVendorID = string.Empty;
				}
				else
				{
					m_sVendorID = value.ToUpper();
				}
			}
			get
			{
				return m_sVendorID;
			}
		}

		public SpecifiedHidUsbDevice SpecifiedUsbhid
		{
			get
			{
				return m_SpecifiedDevice;
			}
		}



		public event EventHandler OnSpecifiedDeviceArrived;
		public event EventHandler OnSpecifiedDeviceRemoved;
		public event DataRecievedEventHandler OnDataRecieved;
		public event EventHandler OnDataSend;

        private System.ComponentModel.IContainer components = null;

        public UsbHidComm()
        {
			m_sProductID = string.Empty;
			m_sVendorID = string.Empty;
			m_SpecifiedDevice = null;
			InitializeComponent();
        }

        public UsbHidComm(System.ComponentModel.IContainer container) 
        {
			m_sProductID = string.Empty;
			m_sVendorID = string.Empty;
			m_SpecifiedDevice = null;
			// Adding the component to the container lets the container dispose it, which in turn
			// disposes the device.
			container.Add(this);
			InitializeComponent();
        }

		/// <summary>
		/// Once a device exists, this returns true without looking at the IDs, so IDs changed
		/// afterwards take effect only through ReCreateSpecifedUsbPortUsbPort or
		/// CreateOtherSpecifedUsbPort.
		/// </summary>
		public bool CreateSpecifedUsbPort()
		{
			if(m_SpecifiedDevice == null)
			{
				if(m_sVendorID == string.Empty) throw new ApplicationException("Vendor ID is empty.");
				if(m_sProductID == string.Empty) throw new ApplicationException("Prodect ID is empty.");

				m_SpecifiedDevice = new SpecifiedHidUsbDevice(m_sVendorID,m_sProductID);

				m_SpecifiedDevice.DataReceive += new CUSBLib.DataRecievedEventHandler(DataRecieved);
				m_SpecifiedDevice.DataSend += new CUSBLib.DataSendEventHandler(DataSend);

				m_SpecifiedDevice.OnDeviceConnect += new EventHandler(DeviceArrived);
				m_SpecifiedDevice.OnDeviceDisconnect += new EventHandler(DeviceRemoved);
			}

			if(m_SpecifiedDevice != null)
			{
				return true;
			}

			return false;

		}

		

		/// <summary>
		/// Returns true at once if the current device already has the same IDs after uppercasing.
		/// Otherwise it discards the current device and builds a new one.
		/// </summary>
		public bool CreateOtherSpecifedUsbPort(string sVID,string sPID)
		{ 
			if(sVID == string.Empty) throw new ApplicationException("Vendor ID is empty.");
			if(sPID == string.Empty) throw new ApplicationException("Prodect ID is empty.");

			sPID = sPID.ToUpper();
			sVID = sVID.ToUpper();


			if(m_SpecifiedDevice != null) 
			{
				if(m_sProductID.Equals(sPID) && m_sVendorID.Equals(sVID))
				{
					return true;
					
				}
				else
				{
					// Removing with a new delegate instance works because delegates compare equal
					// when their target and method match.
					m_SpecifiedDevice.DataReceive -= new CUSBLib.DataRecievedEventHandler(DataRecieved);
					m_SpecifiedDevice.DataSend -= new CUSBLib.DataSendEventHandler(DataSend);

					m_SpecifiedDevice.OnDeviceConnect -= new EventHandler(DeviceArrived);
					m_SpecifiedDevice.OnDeviceDisconnect -= new EventHandler(DeviceRemoved);


					m_SpecifiedDevice.Dispose();
					m_SpecifiedDevice = null;
					m_sProductID = string.Empty;
					m_sVendorID = string.Empty;
				}
			}
				
			if(m_SpecifiedDevice == null)
			{
				m_SpecifiedDevice = new SpecifiedHidUsbDevice(sVID,sPID);

				m_SpecifiedDevice.DataReceive += new CUSBLib.DataRecievedEventHandler(DataRecieved);
				m_SpecifiedDevice.DataSend += new CUSBLib.DataSendEventHandler(DataSend);

				m_SpecifiedDevice.OnDeviceConnect += new EventHandler(DeviceArrived);
				m_SpecifiedDevice.OnDeviceDisconnect += new EventHandler(DeviceRemoved);
				// The IDs are stored only after the constructor returns, so if construction throws
				// after a teardown, both fields stay empty.
				m_sProductID = sPID;
				m_sVendorID = sVID;
			
				return true;
			}

			
			return false;


		}


		private void DataRecieved(object sender,DataRecievedEventArgs args)
		{

			// Passes the device's own sender and args through unchanged.
			if(OnDataRecieved != null)
			{
				OnDataRecieved(sender,args);
			}

		}

		private void DataSend(object sender,DataSendEventArgs args)
		{

			if(OnDataSend != null)
			{
				// Subscribers get the args typed as EventArgs and must cast to DataSendEventArgs
				// to read the bytes.
				OnDataSend(sender,args);
			}

		}


		private void DeviceArrived(object sender, System.EventArgs args)
		{
			if(OnSpecifiedDeviceArrived != null)
			{
				// Unlike the data events, this replaces the sender with the component itself.
				OnSpecifiedDeviceArrived(this,args);
			}
		}

		private void DeviceRemoved(object sender, System.EventArgs args)
		{	
			if(OnSpecifiedDeviceRemoved != null)
			{
				OnSpecifiedDeviceRemoved(this,args);
			}
		}



		/// <summary>
		/// Returns false for empty IDs instead of throwing. The result is whatever EnabledDevice
		/// reports for the new device.
		/// </summary>
		public bool ReCreateSpecifedUsbPortUsbPort()
		{
			if(m_sVendorID == string.Empty)
			{
				return false;
			}
			// The IDs are copied first because the teardown below clears the fields. They are
			// restored before the new device is built.
			string sTempVID = m_sVendorID;


			if(m_sProductID == string.Empty)
			{
				return false;
			}
			string sTempPID = m_sProductID;

			if(m_SpecifiedDevice != null)
			{
				m_SpecifiedDevice.DataReceive -= new CUSBLib.DataRecievedEventHandler(DataRecieved);
				m_SpecifiedDevice.DataSend -= new CUSBLib.DataSendEventHandler(DataSend);

				m_SpecifiedDevice.OnDeviceConnect -= new EventHandler(DeviceArrived);
				m_SpecifiedDevice.OnDeviceDisconnect -= new EventHandler(DeviceRemoved);


				m_SpecifiedDevice.Dispose();
				m_SpecifiedDevice = null;
				m_sVendorID = string.Empty;
				m_sProductID = string.Empty;
			}
				
			if(m_SpecifiedDevice == null)
			{
				m_sVendorID = sTempVID;
				m_sProductID = sTempPID;
				m_SpecifiedDevice = new SpecifiedHidUsbDevice(m_sVendorID,m_sProductID);

				m_SpecifiedDevice.DataReceive += new CUSBLib.DataRecievedEventHandler(DataRecieved);
				m_SpecifiedDevice.DataSend += new CUSBLib.DataSendEventHandler(DataSend);

				m_SpecifiedDevice.OnDeviceConnect += new EventHandler(DeviceArrived);
				m_SpecifiedDevice.OnDeviceDisconnect += new EventHandler(DeviceRemoved);
			
				return m_SpecifiedDevice.EnabledDevice();
			}

			return false;


		}


		#region Component Designer generated code


		protected override void Dispose(bool disposing) 
        {
            if( disposing && components != null )
                components.Dispose();
            // Detaches the handlers before disposing, so the device cannot raise events into a
            // disposed component.
            if( disposing && m_SpecifiedDevice != null )
            {
                m_SpecifiedDevice.DataReceive -= new CUSBLib.DataRecievedEventHandler(DataRecieved);
                m_SpecifiedDevice.DataSend -= new CUSBLib.DataSendEventHandler(DataSend);

                m_SpecifiedDevice.OnDeviceConnect -= new EventHandler(DeviceArrived);
                m_SpecifiedDevice.OnDeviceDisconnect -= new EventHandler(DeviceRemoved);

                m_SpecifiedDevice.Dispose();
                m_SpecifiedDevice = null;
            }
            base.Dispose(disposing);
        }	


		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
    }

	public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);
	public delegate void DataSendEventHandler(object sender, DataSendEventArgs args);
}
