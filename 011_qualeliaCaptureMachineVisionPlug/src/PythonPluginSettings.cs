/*
 * Holds the Python plugin's script path, environment directory and forced-GC flag. It stores them
 * as XML elements, hashes them so PythonPlugin can tell when they changed, and checks that the
 * file and directory exist. The constructor defaults the environment to the first Path directory
 * whose python.exe version lies in the plugin's supported range.
 */
using qualelia.Capture.MachineVision.PluginLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
	public sealed class PythonPluginSettings : PluginSettings
	{
		public string ScriptFilePath { get; set; }
		public string PythonEnvironmentPath { get; set; }
		public bool IsForcedGcEnabled { get; set; }

		public PythonPluginSettings()
		{
			PythonEnvironmentPath = GetPythonPath();
		}

		public override void LoadFromXml(XmlNode node)
		{
			ScriptFilePath = LoadElementString(node, nameof(ScriptFilePath), string.Empty);
			PythonEnvironmentPath = LoadElementString(node, nameof(PythonEnvironmentPath), string.Empty);

			// A missing or non-numeric element leaves the flag false, and any number but 1, such
			// as 2, also gives false.
			IsForcedGcEnabled = false;
			if (int.TryParse(LoadElementString(node, nameof(IsForcedGcEnabled), "0"), out int forcedGcEnabled))
				IsForcedGcEnabled = forcedGcEnabled == 1;
		}

		public override void SaveToXml(XmlWriter xmlOut)
		{
			xmlOut.WriteElementString(nameof(ScriptFilePath), ScriptFilePath);
			xmlOut.WriteElementString(nameof(PythonEnvironmentPath), PythonEnvironmentPath);
			xmlOut.WriteElementString(nameof(IsForcedGcEnabled), IsForcedGcEnabled ? "1" : "0");
		}

		/// <summary>
		/// PythonPlugin compares this value with the loaded settings' value to decide whether to
		/// initialize again.
		/// </summary>
		public override int GetChecksum()
		{
			var complete = ScriptFilePath +
				PythonEnvironmentPath +
				IsForcedGcEnabled.ToString();

			return complete.GetHashCode();
		}

		public override IEnumerable<PluginMessage> ValidateSettings()
		{
			var ret = new List<PluginMessage>();

			// Do we have a script?
			if (string.IsNullOrEmpty(ScriptFilePath) || !File.Exists(ScriptFilePath))
				ret.Add(new PluginMessage 
				{
					MessageType = QualeliaMessageType.Error, 
					Text = string.Format(Properties.Resources.ErrorInvalidScriptPath, ScriptFilePath)
				});

			// Validate the python home path
			if (string.IsNullOrEmpty(PythonEnvironmentPath) || !Directory.Exists(PythonEnvironmentPath))
				ret.Add(new PluginMessage
				{
					MessageType = QualeliaMessageType.Error,
					Text = string.Format(Properties.Resources.ErrorPythonHomeInvalid, PythonEnvironmentPath)
				});

			return ret;
		}

		/// <summary>
		/// Returns the auto selected python environment path when an option should be selected by default.
		/// </summary>
		private string GetPythonPath()
		{
			var pathString = Environment.GetEnvironmentVariables()["Path"] as string;
			if (pathString != null)
			{
				// Splits on ';', the Windows Path separator, and appends a backslash path.
				var paths = pathString.Split(';');
				foreach (var path in paths)
				{
					var pythonPath = path + @"\python.exe";
					if (!File.Exists(pythonPath))
						continue;

					var fileVersion = FileVersionInfo.GetVersionInfo(pythonPath);
					// Major and minor are compared separately against both bounds: 3.12 passes,
					// 3.6 fails since 6 < 7, and 4.0 also fails here because 0 < 7.
					if (fileVersion.FileMajorPart < PythonPlugin.MinSupportedPythonVersion.Major ||
						fileVersion.FileMinorPart < PythonPlugin.MinSupportedPythonVersion.Minor)
						continue;

					if (fileVersion.FileMajorPart > PythonPlugin.MaxSupportedPythonVersion.Major ||
						fileVersion.FileMinorPart > PythonPlugin.MaxSupportedPythonVersion.Minor)
						continue;

					return path;
				}
			}
			// An empty result is reported as an invalid Python home by ValidateSettings.
			return string.Empty;
		}
	}
}
