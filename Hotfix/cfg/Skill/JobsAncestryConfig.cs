/*
 * Holds one row made of an int Id read from a byte buffer. The row is identified by a constant
 * type id and has a no-op translator and a string form.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the JobsAncestryConfig table.
/// </summary>
public sealed class JobsAncestryConfig :  Bright.Config.BeanBase 
{
    public JobsAncestryConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Consumes one int from the buffer, and nothing else is read for this row.
        Id = _buf.ReadInt();
    }

    public static JobsAncestryConfig DeserializeJobsAncestryConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.JobsAncestryConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1093273544;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The row has no text fields, so the translator is never called.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
