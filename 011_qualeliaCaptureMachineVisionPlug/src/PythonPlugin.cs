/*
 * Runs a Python script as a vision plugin. Initialize starts the embedded engine and numpy and
 * loads the script file as a module. It then parses and validates the script's procedure
 * descriptions and registers each procedure with a wrapper that calls Execute. Execute holds the
 * GIL while it writes the procedure's images and control values into the module's input
 * dictionaries, runs the Python function and copies the module's output dictionaries back into the
 * procedure. The module, numpy pool, gc module and settings are fields set by Initialize, so
 * Execute and the script checks in ValidatePluginSettings depend on a successful Initialize.
 */
using qualelia.Capture.MachineVision.Config;
using qualelia.Capture.MachineVision.Plugins.Python.Numpy;
using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Logging;
using Python.Runtime;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
	public class PythonPlugin : UserPluginV110
	{
		public const string QUALELIA_INTERFACE_VERSION = "QualeliaVisionInterfaceVersion";
		public const string PROCEDURE_DESCRIPTIONS = "ProcedureDescriptions";

		/// <summary>
		/// Supported interpreter range, shown in Description and used by the settings to pick a
		/// python.exe from Path.
		/// </summary>
		public static readonly Version MinSupportedPythonVersion = new Version(3, 7);
		public static readonly Version MaxSupportedPythonVersion = new Version(3, 14);
		/// <summary>
		/// For each of the four alias pairs, the first name present as a module attribute is used
		/// whether or not it holds the procedure; the other alias is then not checked.
		/// </summary>
		public static readonly string[] InputControlsVarNameAliases = new string[] { "InputsControl", "InputControls" };
		public static readonly string[] InputIconicsVarNameAliases = new string[] { "InputsIconic", "InputIconics" };
		public static readonly string[] OutputControlsVarNameAliases = new string[] { "OutputsControl", "OutputControls" };
		public static readonly string[] OutputIconicsVarNameAliases = new string[] { "OutputsIconic", "OutputIconics" };

		public override string DisplayName => "Python";
		public override string Description => string.Format(Properties.Resources.PluginDescription, MinSupportedPythonVersion, MaxSupportedPythonVersion);

		private PyObject currentPyModule;
		private object pythonGc;
		/// <summary>
		/// Unix epoch in ticks, so ConvertToTimestamp returns 100 ns units since 1970, not seconds:
		/// 1970-01-01 00:00:01 UTC gives 10,000,000.
		/// </summary>
		private readonly long timestampOffset = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
		private NumpyPool numpyPool;
		private PythonPluginSettings pluginSettings;
		private Task garbageCollectionTask;
		/// <summary>
		/// Execute logs a failure only when its message differs from this one, so a script failing
		/// the same way on every call is logged once.
		/// </summary>
		private Exception lastReceivedException;


		public override IEnumerable<PluginMessage> Initialize(PluginSettings settings)
		{
			var messages = new List<PluginMessage>();
			// ValidatePluginSettings clears IsInitialized before calling, which is how a reload
			// gets past this early return.
			if (IsInitialized)
				return messages;

			pluginSettings = (PythonPluginSettings)settings;

			try
			{
				// Receives the message list so the engine setup can report into the same result.
				PythonEngineInitializer.Initialize(pluginSettings, messages);

				if (!PythonEngine.IsInitialized)
					throw new ArgumentException(Properties.Resources.ErrorPythonNotInitialized);

				NumpyPool.InitializeNumpy();
				numpyPool = NumpyPool.Instance;

				if (!File.Exists(pluginSettings.ScriptFilePath))
					throw new FileNotFoundException(pluginSettings.ScriptFilePath);
				
				var procedures = new List<ProcedureDescription>();

				using (Py.GIL())
				{
					try
					{
						// Convert python script into actual module
						string pyScriptContent = System.IO.File.ReadAllText(pluginSettings.ScriptFilePath);
						// Disposes the module of an earlier initialization before it is replaced.
						currentPyModule?.Dispose();
						currentPyModule = PyModule.FromString(Path.GetFileNameWithoutExtension(pluginSettings.ScriptFilePath),
							pyScriptContent);

						var parser = new ProcedureDescriptionParser();
						procedures = parser.Parse(currentPyModule);

						var validator = new ScriptValidator();
						validator.Validate(currentPyModule, numpyPool, procedures);

						// Load the gc module
						pythonGc = Py.Import("gc");
					}
					catch (Exception ex)
					{
						qualeliaLogger.LogFormat(Level.Exception, ex.StackTrace, string.Empty);
						// Rethrown so the outer catch turns it into an error message and
						// IsInitialized stays false.
						throw;
					}
				}

				Procedures.Clear();
				foreach (var procedureDescription in procedures)
				{
					var pyFunctionExecute = procedureDescription.MethodToExecute;
					// The Python callable is copied to a local first; the lambda reads it at call
					// time, and reading MethodToExecute there would find this wrapper and call
					// itself.
					procedureDescription.MethodToExecute = () => { Execute(procedureDescription.Name, pyFunctionExecute); };

					// Register all procedures
					Procedures.Add(procedureDescription.Name, procedureDescription);
				}

				// Set only after the engine, module, validation and registration all succeeded.
				IsInitialized = true;
			}
			catch (Exception ex)
			{
				messages.Add(new PluginMessage
				{
					MessageType = QualeliaMessageType.Error,
					Text = string.Format(Properties.Resources.ErrorDuringInitialization, ex.Message)
				});
			}

			return messages;
		}

		/// <summary>
		/// Runs one procedure: inputs are pushed into the module, the Python function runs, and
		/// outputs are pulled back, all under one GIL hold so the script's dictionaries are not
		/// changed in between.
		/// </summary>
		public void Execute(string procedureName, Action pythonFunction)
		{
			if (!PythonEngine.IsInitialized)
				return;

			// The collection scheduled by the previous call has to finish before this call takes
			// the GIL.
			if (pluginSettings.IsForcedGcEnabled)
				garbageCollectionTask?.Wait();

			using (Py.GIL())
			{
				try
				{
					SetPythonInputs(procedureName);
					pythonFunction();
					GetPythonOutputs(procedureName);
				}
				catch (Exception ex)
				{
					if ((lastReceivedException?.Message ?? string.Empty) != ex.Message)
					{
						qualeliaLogger.LogFormat(Level.Exception, ex.StackTrace, string.Empty);
						lastReceivedException = ex;
					}
					// The error still reaches the caller; only the logging is deduplicated.
					throw;
				}

				// Cleared after a success, so a later failure with the same message is logged
				// again.
				lastReceivedException = null;
			}

			// Run Garbage collection in background
			if (pluginSettings.IsForcedGcEnabled)
			{
				// Runs after the GIL above is released and takes it again itself; collect(0)
				// collects only the youngest generation.
				garbageCollectionTask = Task.Run(() =>
				{
					if (!PythonEngine.IsInitialized)
						return;

					using (Py.GIL())
					{
						dynamic gc = pythonGc;
						gc.collect(0);
					}
				});
			}
		}

		//-----------------------
		// Interface V2
		//-----------------------
		public override IEnumerable<PluginMessage> CheckMinRequirements()
		{
			yield break;
		}

		public override IEnumerable<PluginMessage> ValidatePluginSettings(PluginSettings settings)
		{
			// Initialize if necessary
			var messages = new List<PluginMessage>();
			// Initializes first, or again for other settings, because the checks below read
			// currentPyModule; an initialization error ends validation early.
			if (!IsInitialized || settings.GetChecksum() != pluginSettings.GetChecksum())
			{
				// Forces Initialize past its already-initialized return.
				IsInitialized = false;
				var initResult = Initialize(settings);
				messages.AddRange(initResult);

				if (initResult.Any(x => x.MessageType == QualeliaMessageType.Error))
					return messages;
			}

			// Task 1: Validate if the python script is present and if it contains the right Methods and the Version number
			if (!File.Exists(pluginSettings.ScriptFilePath))
			{
				messages.Add(new PluginMessage
				{
					MessageType = QualeliaMessageType.Error,
					Text = string.Format(Properties.Resources.ErrorInvalidScriptPath, Path.GetFileName(pluginSettings.ScriptFilePath))
				});
				return messages;
			}

			// Validate the python script file
			if (PythonEngine.IsInitialized)
			{
				using (Py.GIL())
				{
					// Message if versions attribute not found or invalid
					try
					{
						// Fails both when the attribute is missing and when Version cannot parse
						// it, for example "1" with no minor part.
						new Version(currentPyModule.GetAttr(QUALELIA_INTERFACE_VERSION).As<string>());
					}
					catch
					{
						messages.Add(new PluginMessage
						{
							MessageType = QualeliaMessageType.Error,
							Text = string.Format(Properties.Resources.ErrorScriptMissingAttribute, Path.GetFileName(pluginSettings.ScriptFilePath), QUALELIA_INTERFACE_VERSION)
						});
					}

					// Message if python function is not implemented
					try
					{
						// The result is discarded; only whether parsing throws matters here.
						new ProcedureDescriptionParser().Parse(currentPyModule);
					}
					catch
					{
						messages.Add(new PluginMessage
						{
							MessageType = QualeliaMessageType.Error,
							Text = string.Format(Properties.Resources.ErrorScriptAttributeInvalid, Path.GetFileName(pluginSettings.ScriptFilePath), PROCEDURE_DESCRIPTIONS)
						});
					}
				}
			}

			return messages;
		}

		/// <summary>
		/// Each slot of the script's per-procedure input list whose index has a value on the
		/// procedure side is overwritten. Other slots keep what the script put there, and procedure
		/// inputs past the list length are ignored.
		/// </summary>
		private void SetPythonInputs(string procedureName)
		{
			// Inputs iconic
			foreach (var currentVarName in InputIconicsVarNameAliases)
			{
				if (currentPyModule.HasAttr(currentVarName))
				{
					using (PyObject pyIconicsDict = currentPyModule.GetAttr(currentVarName))
					using (var pyIconicImagesDict = new PyDict(pyIconicsDict))
					{
						if (!pyIconicImagesDict.HasKey(procedureName))
							break; // There is no matching procedure

						using (PyObject procedureInputImages = pyIconicImagesDict[procedureName]) // Input image matrices per channel
							for (int i = 0; i < procedureInputImages.Length(); i++)
							{
								// Missing or null images leave the slot unchanged.
								if (!(Procedures[procedureName].InputsIconic.TryGetValue(i, out QualeliaVisionImage iconic) &&
									iconic != null))
									continue;

								using (var numpyWrapper = numpyPool.ConvertQualeliaToNumpy(iconic))
								using (var pyWidth = new PyInt(iconic.Width))
								using (var pyHeight = new PyInt(iconic.Height))
								using (var pyChannelCount = new PyInt(iconic.NumChannels))
								using (var pyTuple = new PyTuple(new PyObject[] { pyWidth, pyHeight, pyChannelCount, numpyWrapper.PythonObject }))
									procedureInputImages[i] = pyTuple;
							}
						break; // We are already done
					}
				}
			}

			// Inputs Controls
			foreach (var currentVarName in InputControlsVarNameAliases)
			{
				if (currentPyModule.HasAttr(currentVarName))
				{
					using (PyObject pyControlsDict = currentPyModule.GetAttr(currentVarName))
					using (var pyControlsImagesDict = new PyDict(pyControlsDict))
					{
						if (!pyControlsImagesDict.HasKey(procedureName))
							break; // There is no matching procedure

						using (PyObject procedureInputControls = pyControlsImagesDict[procedureName])
							for (int i = 0; i < procedureInputControls.Length(); i++)
							{
								if (!Procedures[procedureName].InputsControl.TryGetValue(i, out object control))
									continue;

								PyObject pyControlValue = null;
								// Values of any type not listed leave the slot unchanged because
								// pyControlValue stays null.
								switch (control)
								{
									case bool val:
										pyControlValue = val.ToPython();
										break;

									case float _:
									case double _:
										// Float and double both become a Python float.
										pyControlValue = new PyFloat(Convert.ToDouble(control, CultureInfo.InvariantCulture));
										break;

									case byte _:
									case short _:
									case int _:
									case long _:
										// All integer types are widened to long before becoming a
										// Python int.
										pyControlValue = new PyInt(Convert.ToInt64(control, CultureInfo.InvariantCulture));
										break;

									case string val:
										pyControlValue = new PyString(val);
										break;

									case int[] val:
										// The array is read as year, month, day, hour, minute,
										// second, millisecond, so it needs at least seven
										// elements. The resulting DateTime has Kind Unspecified,
										// so ConvertToTimestamp treats it as local time.
										var dateTime = new DateTime(val[0], val[1], val[2], val[3], val[4], val[5], val[6]);
										pyControlValue = new PyInt(ConvertToTimestamp(dateTime));
										break;
								}

								if (pyControlValue == null)
									continue;

								procedureInputControls[i] = pyControlValue;
								// Only the C# handle is released after the assignment.
								pyControlValue.Dispose();
							}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Copies the script's output lists back into the procedure. At most as many items are
		/// copied as both the Python list and the procedure's output collection hold: a list of 5
		/// against 3 outputs copies 3.
		/// </summary>
		private void GetPythonOutputs(string procedureName)
		{
			// Output images
			foreach (var currentVarName in OutputIconicsVarNameAliases)
			{
				if (!currentPyModule.HasAttr(currentVarName))
					continue;

				using (PyObject pyOutputImages = currentPyModule.GetAttr(currentVarName))
				using (var pyOutputImagesDict = new PyDict(pyOutputImages))
				{
					if (!pyOutputImagesDict.HasKey(procedureName))
						break; // There is no matching procedure

					using (PyObject pyOutputImagesDictPerProc = pyOutputImagesDict[procedureName]) // Output image matrices per channel
					{
						var outputImageCount = pyOutputImagesDictPerProc.Length();

						for (int i = 0; i < outputImageCount; ++i)
						{
							if (i >= Procedures[procedureName].OutputsIconic.Count)
								break;

							// The previous image is released before its slot is replaced.
							Procedures[procedureName].OutputsIconic[i]?.Release();

							using (PyObject pyOutputImage = pyOutputImagesDictPerProc[i])
							{
								Procedures[procedureName].OutputsIconic[i] = (QualeliaVisionImage)numpyPool.ConvertNumpyToQualelia(pyOutputImage);
								// Stamped with local time at conversion, not the input's capture
								// time.
								Procedures[procedureName].OutputsIconic[i].TimeStamp = DateTime.Now;
							}
						}
					}
					break;
				}
			}

			// Output Controls
			foreach (var currentVarName in OutputControlsVarNameAliases)
			{
				if (currentPyModule.HasAttr(currentVarName))
				{
					using (PyObject pyOutputControls = currentPyModule.GetAttr(currentVarName))
					using (var pyOutputControlsDict = new PyDict(pyOutputControls))
					{
						if (!pyOutputControlsDict.HasKey(procedureName))
							break; // There is no matching procedure

						using (PyObject pyOutputControlsPerProc = pyOutputControlsDict[procedureName])
						{
							var outputCount = pyOutputControlsPerProc.Length();
							for (int i = 0; i < outputCount; ++i)
							{
								if (i >= Procedures[procedureName].OutputsControl.Count)
									break;


								using (PyObject value = pyOutputControlsPerProc[i])
								using (PyType type = value.GetPythonType())
								{
									// Dispatches on the type's text form. Because type() gives the
									// exact class, a bool reaches the bool case, not the int case,
									// and any other type leaves the old output value.
									switch (type.ToString())
									{
										case "<class 'int'>":
											Procedures[procedureName].OutputsControl[i] = value.As<long>();
											break;
										case "<class 'float'>":
											Procedures[procedureName].OutputsControl[i] = value.As<double>();
											break;
										case "<class 'str'>":
											Procedures[procedureName].OutputsControl[i] = value.As<string>();
											break;
										case "<class 'bool'>":
											Procedures[procedureName].OutputsControl[i] = value.As<bool>();
											break;
									}
								}
							}
							break;
						}
					}
				}
			}
		}

		private long ConvertToTimestamp(DateTime time)
		{
			if (time.Kind != DateTimeKind.Utc)
				time = time.ToUniversalTime();

			// Non-UTC times are converted first, so the result counts from the UTC epoch.
			return time.Ticks - timestampOffset;
		}

		/// <summary>
		/// Both waits are bounded: at most 100 ms for a pending collection and 1000 ms for the
		/// whole cleanup. base.Dispose runs even if the cleanup is still pending, and cleanup
		/// errors are logged, not thrown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Ensure to not trigger any heavy python GC on closing - may result in deadlock
			Task.Run(() =>
			{
				try
				{
					if (!PythonEngine.IsInitialized)
						return;

					using (Py.GIL())
					{
						garbageCollectionTask?.Wait(100);
						currentPyModule?.Dispose();
						numpyPool?.Dispose();
					}
				}
				catch (Exception ex)
				{
					qualeliaLogger.Log(ex);
				}
			}).Wait(1000);
			base.Dispose(disposing);
		}
	}
}
