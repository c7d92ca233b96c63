namespace ProjectGimli.Impl.Common.Extensions;

public static class GuidExtensions
{
    /// <summary>
    /// Gives an unset Id a new value; a set Id is returned unchanged.
    /// </summary>
    public static Guid Fix(this Guid id)
    {
        return id == Guid.Empty ? Guid.NewGuid() : id;
    }
}
