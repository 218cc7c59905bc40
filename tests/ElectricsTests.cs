using Lab.Electrics.Kernel;
using Xunit;

public partial class ElectricsTests
{
    // A source cell as the devices make it: value = -emf, so Node2 is the + pole.
    static CircuitCell Source(CircuitNode minus, CircuitNode plus, float emf, float r = 0f)
    {
        return new CircuitCell(minus, plus, CircuitCellType.U, r, -emf);
    }

    static CircuitCell R(CircuitNode a, CircuitNode b, float ohm)
    {
        return new CircuitCell(a, b, CircuitCellType.R, 0f, ohm);
    }

    // One step as RunElectrics_S.LateUpdate does it once something has changed.
    static void Step(ElectricsCircuit circuit, int n = 1)
    {
        for (int k = 0; k < n; k++)
        {
            circuit.hasChanged = true;
            circuit.Update(0.02f);
        }
    }

    [Fact]
    public void SeriesCircuitGivesOhmsLawAndOpensWhenTheSwitchCellIsRemoved()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode(); var d = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell r1 = R(b, c, 10), r2 = R(c, d, 20), sw = R(d, a, 0);
        circuit.AddCell(Source(a, b, 6), r1, r2, sw);
        circuit.Start();
        Step(circuit);
        // 6 V / (10 Ω + 20 Ω) = 0.2 A; 2 V across 10 Ω, 4 V across 20 Ω.
        Assert.Equal(0.2f, r1.i, 4);
        Assert.Equal(0.2f, sw.i, 4);
        Assert.Equal(2f, r1.u, 4);
        Assert.Equal(4f, r2.u, 4);

        circuit.RemoveCell(sw);
        Step(circuit);
        Assert.Equal(0f, r1.i, 6);
        Assert.Equal(0f, r2.u, 6);

        circuit.AddCell(sw);
        Step(circuit);
        Assert.Equal(0.2f, r2.i, 4);
    }

    [Fact]
    public void ParallelBranchesShareTheSourceVoltage()
    {
        var a = new CircuitNode(); var b = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell src = Source(a, b, 6), r10 = R(b, a, 10), r20 = R(b, a, 20);
        circuit.AddCell(src, r10, r20);
        circuit.Start();
        Step(circuit);
        // 0.6 A + 0.3 A = 0.9 A from the source.
        Assert.Equal(0.6f, r10.i, 4);
        Assert.Equal(0.3f, r20.i, 4);
        Assert.Equal(0.9f, src.i, 4);
    }

    [Fact]
    public void ShortCircuitIsLimitedByTheInternalResistanceAndAnIdealShortIsNotSolved()
    {
        var a = new CircuitNode(); var b = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell src = Source(a, b, 6, 0.5f), wire = R(b, a, 0);
        circuit.AddCell(src, wire);
        circuit.Start();
        Step(circuit);
        // 6 V / 0.5 Ω = 12 A, and no voltage is left across the wire.
        Assert.Equal(12f, wire.i, 3);
        Assert.Equal(0f, wire.u, 4);

        // An ideal source across a wire has no solution: the step is dropped and the last values stay.
        src.r = 0f;
        Step(circuit);
        Assert.Equal(12f, wire.i, 3);
    }

    [Fact]
    public void SeparateCircuitsAreBridgedAndSolvedOnTheirOwn()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode(); var d = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell r1 = R(b, a, 10), r2 = R(d, c, 3);
        circuit.AddCell(Source(a, b, 6), r1, Source(c, d, 1.5f), r2);
        circuit.Start();
        Step(circuit);
        Assert.Equal(0.6f, r1.i, 4);
        Assert.Equal(0.5f, r2.i, 4);
    }

    [Fact]
    public void CapacitorChargesStepByStep()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode();
        var circuit = new ElectricsCircuit();
        // 6 V, 10 Ω, 0.01 F: each 0.02 s step adds (i + old i) * 0.5 * 0.02 / 0.01 volts.
        CircuitCell cap = new CircuitCell(c, a, CircuitCellType.C, 0f, 0.01f);
        circuit.AddCell(Source(a, b, 6), R(b, c, 10), cap);
        circuit.Start();
        Step(circuit);
        Assert.Equal(0.6f, cap.i, 4);
        Assert.Equal(0f, cap.u, 4);
        Step(circuit);
        Assert.Equal(0.6f, cap.u, 4);
        Assert.Equal(0.54f, cap.i, 4);
        Step(circuit);
        Assert.Equal(1.74f, cap.u, 4);
        Assert.Equal(0.426f, cap.i, 4);
        Step(circuit, 60);
        Assert.Equal(6f, cap.u, 2);
        Assert.Equal(0f, cap.i, 2);
    }

    [Fact]
    public void InductorCurrentRisesTowardsOhmsLaw()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode();
        var circuit = new ElectricsCircuit();
        // 6 V, 10 Ω, 0.1 H: L/dt = 5, so i = (6 + 5 * previous i) / 15.
        CircuitCell coil = new CircuitCell(c, a, CircuitCellType.L, 0f, 0.1f);
        circuit.AddCell(Source(a, b, 6), R(b, c, 10), coil);
        circuit.Start();
        Step(circuit);
        Assert.Equal(0.4f, coil.i, 4);
        Assert.Equal(2f, coil.u, 4);
        Step(circuit);
        Assert.Equal(8f / 15f, coil.i, 4);
        Step(circuit, 100);
        Assert.Equal(0.6f, coil.i, 3);
    }
}
