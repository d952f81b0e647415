/*
 * Reads procedure metadata from a loaded Python script module and turns it into
 * ProcedureDescription objects. Parse reads the module-level ProcedureDescriptions list and passes
 * each dict entry to ParseProcedure. ParseProcedure takes the name, method name and info text from
 * the dict's first value, then collects the input and output parameter lists stored under the
 * alias keys that PythonPlugin defines. The executable part is a closure that calls the named
 * module function later, so the function name is not checked while parsing.
 */
using System;
using System.Collections.Generic;
using qualelia.Capture.MachineVision.PluginLib;
using Python.Runtime;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
    /// <summary>
    /// Parse all the relevant procedure description variables from a Python script.
    /// </summary>
    internal sealed class ProcedureDescriptionParser
    {
        /// <summary>
        /// Parse all relevant procedure description variables from a Python script.
        /// </summary>
        /// <param name="pyModule"> Python module contain procedures to progress. </param>
        /// <returns> List of described procedures. </returns>
        public List<ProcedureDescription> Parse(PyObject pyModule)
        {
            List<ProcedureDescription> output = new List<ProcedureDescription>();
            
            // Without QualeliaVisionInterfaceVersion this stays at the default Version, and a
            // malformed version string makes the Version constructor throw.
            Version scriptInterfaceVersion = new Version();
            if (pyModule.HasAttr("QualeliaVisionInterfaceVersion"))
            {
                scriptInterfaceVersion = new Version(pyModule.GetAttr("QualeliaVisionInterfaceVersion").As<string>());
            }

            // Without ProcedureDescriptions this empty list stays in place and Parse returns an
            // empty result instead of failing.
            PyList pyProcedureDescriptions = new PyList();
            if (pyModule.HasAttr("ProcedureDescriptions"))
            {
                pyProcedureDescriptions = new PyList(pyModule.GetAttr("ProcedureDescriptions"));
            }
            
            for (int i = 0; i < pyProcedureDescriptions.Length(); i++)
            {
                // Each list element must convert to a dict, and the output keeps the order of the
                // script's list.
                ProcedureDescription procedureDescription = ParseProcedure(pyModule, new PyDict(pyProcedureDescriptions[i]));
                output.Add(procedureDescription);
            }

            return output;
        }

        private ProcedureDescription ParseProcedure(PyObject pyModule, PyDict pyProcedureDict)
        {
            ProcedureDescription current = new ProcedureDescription();

            // The first value returned by Values(), whatever its key, is read as the tuple (name,
            // method name, info text); for example {"Proc": ("Blur", "run_blur", "Blurs image")}
            // gives Name "Blur" and a closure that calls run_blur.
            PyTuple procedureDescriptionTuple = new PyTuple(pyProcedureDict.Values().GetItem(0));
            // A tuple with fewer than three items yields a description with default values, no
            // method and no parameters.
            if (procedureDescriptionTuple.Length() < 3)
            {
                return current;
            }

            current.Name = procedureDescriptionTuple[0].As<string>();
            string methodToExecuteName = procedureDescriptionTuple[1].As<string>();
            current.InfoText = procedureDescriptionTuple[2].As<string>();
            // The function is looked up by name only when MethodToExecute runs, and it is called
            // with no arguments.
            current.MethodToExecute = (() => { pyModule?.InvokeMethod(methodToExecuteName); });
            
            // iconic outputs
            foreach (string alias in PythonPlugin.OutputIconicsVarNameAliases)
            {
                // Aliases are tried in the order PythonPlugin lists them, and the break lets only
                // the first alias present count, so entries under any later alias are ignored.
                if (pyProcedureDict.HasKey(alias))
                {
                    foreach (PyObject iconicVariable in new PyList((pyProcedureDict[alias])))
                    {
                        // Each entry is read by position as index, name and info text, and any
                        // further items are not read.
                        current.OutputsIconicDescription.Add(new ProcedureDescription.Parameter
                        {
                            Index = iconicVariable[0].As<int>(),
                            Name = iconicVariable[1].As<string>(),
                            InfoText = iconicVariable[2].As<string>()
                        });
                    }
                    break;
                }
            }

            // control outputs
            foreach (string alias in PythonPlugin.OutputControlsVarNameAliases)
            {
                if (pyProcedureDict.HasKey(alias))
                {
                    foreach (PyObject controlVariable in new PyList((pyProcedureDict[alias])))
                    {
                        current.OutputsControlDescription.Add(new ProcedureDescription.Parameter
                        {
                            Index = controlVariable[0].As<int>(),
                            Name = controlVariable[1].As<string>(),
                            InfoText = controlVariable[2].As<string>()
                        });
                    }

                    break;
                }
            }
            
            // iconic inputs
            foreach (string alias in PythonPlugin.InputIconicsVarNameAliases)
            {
                if (pyProcedureDict.HasKey(alias))
                {
                    foreach (PyObject iconicVariable in new PyList((pyProcedureDict[alias])))
                    {
                        current.InputsIconicDescription.Add(new ProcedureDescription.Parameter
                        {
                            Index = iconicVariable[0].As<int>(),
                            Name = iconicVariable[1].As<string>(),
                            InfoText = iconicVariable[2].As<string>()
                        });
                    }
                    break;
                }
            }

            // control inputs
            foreach (string alias in PythonPlugin.InputControlsVarNameAliases)
            {
                // Control inputs follow the same first-matching-alias rule as the three categories
                // above.
                if (pyProcedureDict.HasKey(alias))
                {
                    foreach (PyObject controlVariable in new PyList((pyProcedureDict[alias])))
                    {
                        current.InputsControlDescription.Add(new ProcedureDescription.Parameter
                        {
                            Index = controlVariable[0].As<int>(),
                            Name = controlVariable[1].As<string>(),
                            InfoText = controlVariable[2].As<string>()
                        });
                    }
                    break;
                }
            }

            // Parameters keep the order of the script's lists, and Index comes from the script
            // rather than from the list position.
            return current;
        }
    }
}
