/*
 * Named licenses that save to and load from XML and compare by value; the priority subclass adds
 * an integer priority. Equals(object) forwards to the virtual Equals(SACLicense), so equality and
 * hashing use Name in the base class and Name plus Priority in the subclass. Clone builds a new
 * subclass instance through CopyTo.
 */
using System;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	public abstract class SACLicense : ICloneable
	{
		public abstract object Clone();

		public string Name { get; set; }
		protected SACLicense()
		{
			Name = "";
		}

		public virtual void SaveToXml(XmlWriter xmlOut)
		{
			XmlHelper.AddElement(xmlOut, "Name", Name);
		}

		public virtual void LoadFromXml(XmlNode node)
		{
			Name = XmlHelper.LoadElementString(node, "Name", Name);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is SACLicense other))
			{
				return false;
			}

			// This call goes to the most derived override of Equals(SACLicense).
			return Equals(other);
		}

		public virtual bool Equals(SACLicense other)
		{
			if (other == null)
			{
				return false;
			}

			return Name.Equals(other.Name);
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}

		public void CopyTo(SACLicense lic)
		{
			lic.Name = this.Name;
		}
	}

	public class SACPriorityLicense : SACLicense
	{
		private int priority;
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public SACPriorityLicense()
		{
			this.Priority = 0;
		}
		#region

		public override void SaveToXml(XmlWriter xmlOut)
		{
			base.SaveToXml(xmlOut);
			XmlHelper.AddElement(xmlOut, "Priority", priority);
		}

		public override void LoadFromXml(XmlNode node)
		{
			base.LoadFromXml(node);
			this.Priority = XmlHelper.LoadElementInt(node, "Priority", Priority);
		}

		public override bool Equals(SACLicense other)
		{
			// From this side, a license that is not a priority license never equals a priority
			// license.
			if (!(other is SACPriorityLicense lic))
			{
				return false;
			}

			if (!base.Equals(lic))
			{
				return false;
			}

			return (this.Priority == lic.Priority);
		}

		public override int GetHashCode()
		{
			// Adds the priority to the name hash; for example, equal names with priorities 1 and 2
			// hash one apart.
			return base.GetHashCode() + Priority.GetHashCode();
		}
		/// <summary>
		/// This is an overload, not an override; when called through an SACLicense-typed argument,
		/// the base CopyTo runs and copies only Name.
		/// </summary>
		public void CopyTo(SACPriorityLicense lic)
		{
			base.CopyTo(lic);
			lic.Priority = this.Priority;
		}

		public override object Clone()
		{
			SACPriorityLicense ret = new SACPriorityLicense();
			CopyTo(ret);
			return ret;
		}
		#endregion
	}

}
