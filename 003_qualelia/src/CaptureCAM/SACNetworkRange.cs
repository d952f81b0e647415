using System;
using System.Net;
using System.Xml;
using qualelia.CaptureCAM.Utility;


namespace qualelia.CaptureCAM
{
	/// <summary>
	/// Range of client addresses
	/// </summary>
	public class SACNetworkRange: ICloneable
	{
		/// <summary>
		/// First address of the range
		/// </summary>
		public IPAddress From;
		/// <summary>
		/// Last address of the range
		/// </summary>
		public IPAddress To;

		/// <summary>
		/// Name to display in the SACViewer
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// First address of the range as text
		/// </summary>
		public string FromAddress
		{
			// Throws if From has been set to null; the text setter never sets it to null.
			get { return From.ToString(); }
			set
			{
				IPAddress newAddress;
				// Text that does not parse is ignored and the previous address stays, so a bad
				// entry in the viewer does not clear the range.
				if (IPAddress.TryParse(value, out newAddress))
					From = newAddress;
			}
		}

		/// <summary>
		/// Last address of the range as text
		/// </summary>
		public string ToAddress
		{
			get { return To.ToString(); }
			set
			{
				IPAddress newAddress;
				if (IPAddress.TryParse(value, out newAddress))
					To = newAddress;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SACNetworkRange()
		{
			Name = "";
			From = IPAddress.Parse("192.168.0.1");
			To = IPAddress.Parse("192.168.0.100");
		}

		/// <summary>
		/// Save this NetworkRange to an xml stream
		/// </summary>
		/// <param name="xmlOut">An XmlWriter that is streaming the xml</param>
		public virtual void SaveToXml(XmlWriter xmlOut)
		{
			XmlHelper.AddElement(xmlOut, "Name", Name);
			XmlHelper.AddElement(xmlOut, "From", From.ToString());
			XmlHelper.AddElement(xmlOut, "To", To.ToString());
		}


		/// <summary>
		/// Fill this NetworkRange with data out of an xml node
		/// </summary>
		/// <param name="node">An XmlNode that points to the NetworkRange in an xml tree</param>
		public virtual void LoadFromXml(XmlNode node)
		{
			Name = XmlHelper.LoadElementString(node, "Name", Name);
			IPAddress readAddress;
			// The current address is passed as the fallback and unparsable text is skipped, so a
			// damaged file keeps the constructor's address.
			if (IPAddress.TryParse(XmlHelper.LoadElementString(node, "From", From.ToString()), out readAddress))
				From = readAddress;
			if (IPAddress.TryParse(XmlHelper.LoadElementString(node, "To", To.ToString()), out readAddress))
				To = readAddress;
		}

		/// <summary>
		/// Test NetworkRanges for "quality"
		/// </summary>
		/// <param name="obj">The NetworkRange that should be tested for "Quality" with this NetworkRange</param>
		/// <returns>True if the NetworkRanges are the same</returns>
		public override bool Equals(object obj)
		{
			SACNetworkRange rangeObj = obj as SACNetworkRange;
			if (rangeObj == null) return false;
			return Equals(rangeObj);
		}

		/// <summary>
		/// Test NetworkRanges for "quality"
		/// </summary>
		/// <param name="other">The NetworkRange that should be tested for "Quality" with this NetworkRange</param>
		/// <returns>True if the NetworkRanges are the same</returns>
		public virtual bool Equals(SACNetworkRange other)
		{
			if (other == null) return false;
			// Name is compared case-sensitively, so ranges that differ only in letter case are not
			// equal.
			if (!Name.Equals(other.Name)) return false;
			if (!From.Equals(other.From)) return false;
			if (!To.Equals(other.To)) return false;
			return true;
		}

		/// <summary>
		/// Returns a hashcode based on the member data values
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return Name.GetHashCode() +  From.GetHashCode() + To.GetHashCode();
		}

		/// <summary>
		/// Copies this NetworkRange to the given NetworkRange
		/// </summary>
		/// <param name="range"></param>
		public void CopyTo(SACNetworkRange range)
		{
			// New IPAddress objects are built from the bytes, so the copy does not share address
			// instances with this range.
			range.From = new IPAddress(From.GetAddressBytes());
			range.To = new IPAddress(To.GetAddressBytes());
			range.Name = Name;
		}

		/// <summary>
		/// Creates a clone of the NetworkRange
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			SACNetworkRange range = new SACNetworkRange();
			CopyTo(range);
			return range;
		}

	}
}
