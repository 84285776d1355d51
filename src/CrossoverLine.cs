/// <summary>
/// Chain of lines that block one line: OnConnected refuses while any is connected; AddLine replaces
/// next; null converts to false.
/// </summary>
public class CrossoverLine
{
    public Line crossoverLine;
    public CrossoverLine next;

    public CrossoverLine(Line line)
    {
        crossoverLine = line;
    }

    public void AddLine(Line line)
    {
        next = new CrossoverLine(line);
    }

    public static implicit operator bool(CrossoverLine crossover)
    {
        return crossover != null;
    }
}
