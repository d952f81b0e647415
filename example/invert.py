QualeliaVisionInterfaceVersion = "1.0"
ProcedureDescriptions = [{"Procedure": ("Invert", "invert", "inverts the image"),
    "InputsIconic": [(0, "In", "")], "OutputsIconic": [(0, "Out", "")], "OutputsControl": [(0, "Mean", "")]}]
def invert():
    w, h, c, a = InputsIconic["Invert"][0]
    OutputsIconic["Invert"][0] = (w, h, c, 255 - a)
    OutputsControl["Invert"][0] = float(a.mean())
