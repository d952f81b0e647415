/*
 * Describes one callable procedure of a plugin: its name and info text, the named, indexed iconic
 * (image) and control (value) parameters on the input and output side, the current parameter
 * values held in dictionaries keyed by int, and the Action that runs it.
 */
using System;
using System.Collections.Generic;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public class ProcedureDescription
    {
        public class Parameter
        {
            public int Index { get; set; }
            public string Name { get; set; }
            public string InfoText { get; set; }
        }

        public string Name { get; set; }
        public string InfoText { get; set; }

        public readonly List<Parameter> InputsIconicDescription = new List<Parameter>();
        public readonly List<Parameter> InputsControlDescription = new List<Parameter>();

        public readonly List<Parameter> OutputsIconicDescription = new List<Parameter>();
        public readonly List<Parameter> OutputsControlDescription = new List<Parameter>();


        /// <summary>
        /// Only the dictionary references are readonly; entries can still be added and replaced.
        /// </summary>
        public readonly Dictionary<int, QualeliaVisionImage> InputsIconic = new Dictionary<int, QualeliaVisionImage>();
        public readonly Dictionary<int, object> InputsControl = new Dictionary<int, object>();
        public readonly Dictionary<int, QualeliaVisionImage> OutputsIconic = new Dictionary<int, QualeliaVisionImage>();
        public readonly Dictionary<int, object> OutputsControl = new Dictionary<int, object>();

        public Action MethodToExecute { get; set; }
    }
}
