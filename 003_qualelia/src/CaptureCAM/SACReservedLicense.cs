using System;
using System.Collections.Generic;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// An License for reserved connections
	/// </summary>
	public class SACReservedLicense: SACLicense
	{
		/// <summary>
		/// Is this license for PDA connections
		/// </summary>
		private bool bPDALicense;
		/// <summary>
		/// Is this license for PDA connections?
		/// </summary>
		public bool PDALicense
		{
			get { return bPDALicense; }
			set { bPDALicense = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SACReservedLicense()
		{
			// New licenses start as PDA licenses, so a freshly added one is picked up by
			// GetReservedLicenses for PDA connections.
			PDALicense = true;
		}


		/// <summary>
		/// Save this license to an xml stream
		/// </summary>
		/// <param name="xmlOut">An XmlWriter that is streaming the xml</param>
		public override void SaveToXml(XmlWriter xmlOut)
		{
			// The base fields are written first and PDALicense after them, inside the element the
			// caller has already opened.
			base.SaveToXml(xmlOut);
			XmlHelper.AddElement(xmlOut, "PDALicense", bPDALicense);
		}

		//fills licensedata with the data given in the xml (in node)
		/// <summary>
		/// Fill this license with data out of an xml node
		/// </summary>
		/// <param name="node">An XmlNode that points to the license in an xml tree</param>
		public override void LoadFromXml(XmlNode node)
		{
			base.LoadFromXml(node);
			// The current value is passed as the fallback, so a file without the element keeps the
			// constructor's default of true.
			PDALicense = XmlHelper.LoadElementBool(node, "PDALicense", PDALicense);
		}

		/// <summary>
		/// Test licenses for "quality"
		/// </summary>
		/// <param name="other">The license that should be tested for "Quality" with this license</param>
		/// <returns>True if the licenses are the same</returns>
		public override bool Equals(SACLicense other)
		{
			// A plain SACLicense or any other subtype never equals a reserved license, even when
			// the base fields match.
			SACReservedLicense otherLicense = other as SACReservedLicense;
			if (otherLicense == null) return false;
			if (!base.Equals((SACLicense)otherLicense)) return false;
			if (PDALicense != otherLicense.PDALicense) return false;
			return true;
		}

		/// <summary>
		/// Returns a hashcode based on the member data values
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode() + PDALicense.GetHashCode();
		}

		/// <summary>
		/// Copies this license to the given license
		/// </summary>
		/// <param name="lic"></param>
		public void CopyTo(SACReservedLicense lic)
		{
			// The base copy runs first, then the PDA flag, so the target ends up with every field
			// this license holds.
			base.CopyTo((SACLicense)lic);
			lic.PDALicense = PDALicense;
		}

		/// <summary>
		/// Creates a clone of the license
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			SACReservedLicense lic = new SACReservedLicense();
			CopyTo(lic);
			return lic;
		}


	}
}
