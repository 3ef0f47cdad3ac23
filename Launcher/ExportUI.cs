/// <summary>
/// A nested view (a Com_* widget) inside a panel's view: its own references, collected in order.
/// </summary>
public class ExportUI : ReferenceCollector
{
}
