using qualelia.Capture.MachineVision.Config;
using qualelia.Capture.MachineVision.Plugins.Python.Numpy;
using qualelia.Capture.MachineVision.PluginLib;
using Python.Runtime;
using System.Collections.Generic;
using System.Linq;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
    /// <summary>
    /// Validator which Validates the Script and Creates Sample data which the script can use.
    /// </summary>
    internal sealed class ScriptValidator
    {
        /// <summary>
        /// Validates and creates sample data classes.
        /// </summary>
        /// <param name="pyModule">the module which contains the process procedure.</param>
        /// <param name="numpyPool">the pool with the numpy images.</param>
        /// <param name="procedures">the procedures of the script.</param>
        public void Validate(PyObject pyModule, NumpyPool numpyPool, List<ProcedureDescription> procedures)
        {
            //Create Sample Iconic Inputs
            PyDict sampleInputIconics = new PyDict();
            // For each procedure name, one Python list is filled until it holds as many entries as
            // the procedure declares; a repeated name reuses the list that is already there.
            foreach (ProcedureDescription procedureDescription in procedures)
            {
                if (!sampleInputIconics.HasKey(procedureDescription.Name))
                {
                    using (var list = new PyList())
                    {
                        sampleInputIconics[procedureDescription.Name] = list;
                    }
                }
                //Get the list with the iconic inputs from the Python dictionary.
                using (PyObject inputsPyListPyObject = sampleInputIconics[procedureDescription.Name])
                {
                    int currentInputIconicsIndex = 0;
                    // Each sample is a tuple of (width, height, channel count, array) with a 128
                    // by 128 Gray8 image.
                    while (inputsPyListPyObject.Length() < procedureDescription.InputsIconicDescription.Count)
                    {
                        using (QualeliaVisionImage2 sampleData = new QualeliaVisionImage2(128, 128, PixelFormat.Gray8))
                        using (NdArray ndArray = numpyPool.ConvertQualeliaToNumpy(sampleData))
                        using (PyInt pyWidth = new PyInt(128))
                        using (PyInt pyHeight = new PyInt(128))
                        using (PyInt pyChannelCount = new PyInt(sampleData.NumChannels))
                        using (PyTuple pyTuple = new PyTuple(new PyObject[]
                            {
                                pyWidth, pyHeight, pyChannelCount, ndArray.PythonObject
                            }))
                        {
                            //Use this as sample data.
                            using (var inputsPyList = new PyList(inputsPyListPyObject))
                            {
                                inputsPyList.Append(pyTuple);
                                //We need to create a sample data, we can't use the pooled object, as there object might be different from what we have in our list
                                //This will however most likely not be the case, unless a user changes the names of the arrays (which he shouldn't) 
                                procedureDescription.InputsIconic[currentInputIconicsIndex] = new QualeliaVisionImage2(128, 128, PixelFormat.Gray8);
                                currentInputIconicsIndex++;
                            }
                        }
                    }
                }
            }
            // The dictionary is stored under the alias the script already defines; if none is
            // defined, the first alias is used.
            string inputIconicsVarName = FindCorrectVariableName(pyModule, PythonPlugin.InputIconicsVarNameAliases);
            pyModule.SetAttr(inputIconicsVarName, sampleInputIconics);
            sampleInputIconics.Dispose();

            //Create Sample Input Controls
            PyDict sampleInputControls = new PyDict();
            foreach (var procedureDescription in procedures)
            {
                if (!sampleInputControls.HasKey(procedureDescription.Name))
                {
                    sampleInputControls[procedureDescription.Name] = new PyList();
                }
                //Get the list with the controls inputs from the Python dictionary.
                int currentInputControlIndex = 0;
                // Control inputs are filled with integer zeros, and the same zero is written to
                // the .NET description, so both sides match when the check runs.
                while (sampleInputControls[procedureDescription.Name].Length() < procedureDescription.InputsControlDescription.Count)
                {
                    //Use this as sample data.
                    new PyList(sampleInputControls[procedureDescription.Name]).Append(new PyInt(0));
                    procedureDescription.InputsControl[currentInputControlIndex] = 0;
                    currentInputControlIndex++;
                }
            }
            string inputControlsVarName = FindCorrectVariableName(pyModule, PythonPlugin.InputControlsVarNameAliases);
            pyModule.SetAttr(inputControlsVarName, sampleInputControls);
            sampleInputControls.Dispose();

            //Create Sample Output Iconics
            PyDict sampleOutputIconics = new PyDict();
            foreach (var procedureDescription in procedures)
            {
                if (!sampleOutputIconics.HasKey(procedureDescription.Name))
                {
                    sampleOutputIconics[procedureDescription.Name] = new PyList();
                }
                //Get the list with the iconic outputs from the Python dictionary.
                using (PyObject listOfIconicOutputs = sampleOutputIconics[procedureDescription.Name])
                {
                    int currentOutputIconicIndex = 0;
                    // Output lists are padded in the same way as the inputs, so the script can
                    // write to every declared output index.
                    while (listOfIconicOutputs.Length() < procedureDescription.OutputsIconicDescription.Count)
                    {
                        using (QualeliaVisionImage2 sampleData = new QualeliaVisionImage2(128, 128, PixelFormat.Gray8))
                        using (NdArray ndArray = numpyPool.ConvertQualeliaToNumpy(sampleData))
                        using (PyInt pyWidth = new PyInt(128))
                        using (PyInt pyHeight = new PyInt(128))
                        using (PyInt pyChannelCount = new PyInt(sampleData.NumChannels))
                        using (PyTuple pyTuple = new PyTuple(new PyObject[]
                            {
                                pyWidth, pyHeight, pyChannelCount, ndArray.PythonObject
                            }))
                        {
                            //Use this as sample data.
                            using (PyList outputsPyList = new PyList(sampleOutputIconics[procedureDescription.Name]))
                            {
                                outputsPyList.Append(pyTuple);
                                //We need to create a sample data, we can't use the pooled object, as there object might be different from what we have in our list
                                //This will however most likely not be the case, unless a user changes the names of the arrays (which he shouldn't) 
                                procedureDescription.OutputsIconic[currentOutputIconicIndex] = new QualeliaVisionImage2(128, 128, PixelFormat.Gray8);
                                currentOutputIconicIndex++;
                            }
                        }
                    }
                }
            }
            string outputIconicsVarName = FindCorrectVariableName(pyModule, PythonPlugin.OutputIconicsVarNameAliases);
            pyModule.SetAttr(outputIconicsVarName, sampleOutputIconics);
            sampleOutputIconics.Dispose();

            //Create Sample Output Controls
            PyDict sampleOutPutControls = new PyDict();
            foreach (var procedureDescription in procedures)
            {
                if (!sampleOutPutControls.HasKey(procedureDescription.Name))
                {
                    sampleOutPutControls[procedureDescription.Name] = new PyList();
                }
                //Get the list with the controls outputs from the Python dictionary.
                int currentOutputControlIndex = 0;
                while (sampleOutPutControls[procedureDescription.Name].Length() < procedureDescription.OutputsControlDescription.Count)
                {
                    //Use this as sample data.
                    new PyList(sampleOutPutControls[procedureDescription.Name]).Append(new PyInt(0));
                    procedureDescription.OutputsControl[currentOutputControlIndex] = 0;
                    currentOutputControlIndex++;
                }
            }
            string outputControlsVarName = FindCorrectVariableName(pyModule, PythonPlugin.OutputControlsVarNameAliases);
            pyModule.SetAttr(outputControlsVarName, sampleOutPutControls);
        }

        /// <summary>
        /// Returns the first variable name which exists in the python module, if no exists returns the first
        /// </summary>
        /// <param name="pyModule">the python module</param>
        /// <param name="variableNameAliases">the variable name aliases</param>
        private static string FindCorrectVariableName(PyObject pyModule, IEnumerable<string> variableNameAliases)
        {
            string correctName = null;
            // The order of the aliases decides the winner when a module defines more than one of
            // them.
            foreach (var variableName in variableNameAliases)
                if(pyModule.HasAttr(variableName))
                {
                    correctName = variableName;
                    break;
                }
            
            if(correctName != null)
                return correctName;
            else //Return first name if we did not find a correct name, this will throw an exception in a consistent way.
                return variableNameAliases.First();
        }
    }
}
