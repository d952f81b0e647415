/*
 * Maps PDA signal numbers to camera ids: the array index is the signal id, the value is the camera
 * id, and -1 marks an unassigned signal. The table is filled from a camera list, from XML, or by
 * CleanUpAssignments, which drops cameras no longer present and appends unassigned ones. SaveToXml
 * writes only assigned slots as PDASignal elements, and LoadFromXml rebuilds the array from their
 * id and camId attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	public class PdaSignalConfig
	{
		public const int MaxCameras = 64;
		private int[] assignments;

		public static PdaSignalConfig CreateDefaultConfig(List<int> camIds)
		{
			PdaSignalConfig config = new PdaSignalConfig();
			if (camIds == null)
			{
				return config;
			}
			// The list order becomes the signal order; for example, [4, 9] maps signal 0 to camera
			// 4 and signal 1 to camera 9.
			config.assignments = camIds.ToArray();
			return config;
		}

		public int[] Assignments
		{
			get
			{
				// The getter hands out a copy, while the setter keeps the caller's array itself.
				int[] res = new int[assignments.Length];
				Array.Copy(assignments, res, assignments.Length);
				return res;
			}
			set { assignments = value; }
		}

		public PdaSignalConfig()
		{
			assignments = Array.Empty<int>();
		}

		internal void CleanUpAssignments(List<int> cameraIds)
		{
			// An empty camera list leaves the table unchanged instead of clearing it.
			if (cameraIds.Count == 0)
			{
				return;
			}

			List<int> ids = new List<int>(cameraIds);
			for (int i = 0; i < assignments.Length; i++)
			{
				if (assignments[i] != -1)
				{
					if (!cameraIds.Contains(assignments[i]))
					{
						assignments[i] = -1;
					}
					else
					{
						// Remove drops one occurrence per match, so ids left in the list are
						// cameras that no signal points to.
						ids.Remove(assignments[i]);
					}
				}
			}

			// did we found a camera that was not in both arrays
			if (ids.Count > 0)
			{
				// Worked case: assignments [3, 7] with cameras [3, 5] first become [3, -1], with 5
				// left over. newLength = max(2, 64) + 1 = 65, slots 2 to 63 are set to -1, and
				// camera 5 lands at index 64.
				int newLength = Math.Max(assignments.Length, MaxCameras) + ids.Count;
				int[] newArray = new int[newLength];
				for (int i = assignments.Length; i < newLength - ids.Count; i++)
				{
					newArray[i] = -1;
				}
				Array.Copy(assignments, newArray, assignments.Length);
				Array.Copy(ids.ToArray(), 0, newArray, newLength - ids.Count, ids.Count);
				assignments = newArray;
			}
		}

		#region methods
		public void SaveToXml(XmlWriter writer)
		{
			writer.WriteStartElement("PDASignalAssignment");
			for (int i = 0; i < assignments.Length; i++)
			{
				if (assignments[i] != -1)
				{
					writer.WriteStartElement("PDASignal");
					// The array index is written as the signal id, so gaps keep their positions
					// when the table is loaded again.
					writer.WriteAttributeString("id", i.ToString());
					writer.WriteAttributeString("camId", assignments[i].ToString());
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

		public void LoadFromXml(XmlNode root)
		{
			if (root == null)
			{
				return;
			}

			if (root.Name != "PDASignalAssignment")
			{
				root = root["PDASignalAssignment"];
				if (root == null)
				{
					return;
				}
			}

			// With no child nodes, the current table is kept.
			if (root.ChildNodes == null || root.ChildNodes.Count <= 0)
			{
				return;
			}

			Dictionary<int, int> assignmentsDico = new Dictionary<int, int>();
			int highestAssignment = -1;

			foreach (XmlNode node in root.ChildNodes)
			{
				int id = XmlHelper.LoadAttributeInt(node, "id", -1);
				int camId = XmlHelper.LoadAttributeInt(node, "camId", -1);
				// Nodes without a valid id are skipped; a missing camId is stored as -1.
				if (id < 0)
				{
					continue;
				}

				if (highestAssignment < id)
				{
					highestAssignment = id;
				}

				// A repeated id makes Dictionary.Add throw, which ends the load.
				assignmentsDico.Add(id, camId);
			}

			// The array size follows the highest id; for example, ids 0 and 3 give length 4 with
			// slots 1 and 2 set to -1. If every node was skipped, the array becomes empty.
			assignments = new int[highestAssignment + 1];
			for (int i = 0; i < highestAssignment; i++)
			{
				assignments[i] = -1;
			}

			foreach (KeyValuePair<int, int> kvp in assignmentsDico)
			{
				assignments[kvp.Key] = kvp.Value;
			}
		}

		public bool IsSame(PdaSignalConfig other)
		{
			if (other == null)
			{
				return false;
			}

			int count = 0;
			int[] otherAssignments = other.Assignments;
			// Tables of different lengths count as different, even if the extra slots hold only
			// -1.
			if (otherAssignments.Length != assignments.Length)
			{
				return false;
			}

			while (count < assignments.Length && otherAssignments[count] == assignments[count])
			{
				count++;
			}
			return count == assignments.Length;
		}
		#endregion
	}
}
