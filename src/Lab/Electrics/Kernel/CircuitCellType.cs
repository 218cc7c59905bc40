namespace Lab.Electrics.Kernel {
	
	
	// Kinds of circuit cell that ElectricsCircuit.FillHLS writes one equation for:
	// R resistor (value = resistance), U source (r internal resistance, value = emf),
	// I current source, L inductor, C capacitor (value = henry / farad), D diode (r forward, value reverse).
	public enum CircuitCellType {
		R,
		U,
		I,
		L,
		C,
		D,
	}
}
