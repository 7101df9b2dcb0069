using System;

namespace CUSBLib
{
	/// <summary>
	/// The feature report buffer of one device, FeatureReportLength bytes long. SendFeature only
	/// fills it; the caller sends Buffer with SpecifiedHidUsbDevice.SetFeature.
	/// </summary>
	public class SpecifiedSetFeature
	{
		private byte[] m_arrbBuffer;

		public SpecifiedSetFeature(SpecifiedHidUsbDevice oUsb)
		{
			m_arrbBuffer = new byte[oUsb.FeatureReportLength];
		}

		public byte[] Buffer
		{
			get
			{
				return m_arrbBuffer;
			}
		}

		public int BufferLength
		{
			get
			{
				return m_arrbBuffer.Length;
			}
		}

		/// <summary>
		/// Clears the buffer and copies the first iLen bytes of the command into it. Returns false,
		/// with the buffer left alone, when the command is longer than the buffer.
		/// </summary>
		public bool SendFeature(byte[] arrbData, int iLen)
		{
			if(iLen > m_arrbBuffer.Length)
			{
				return false;
			}

			Array.Clear(m_arrbBuffer, 0, m_arrbBuffer.Length);
			Array.Copy(arrbData, m_arrbBuffer, iLen);

			return true;
		}
	}
}
