// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Interfaces
{
    /// <summary>
    /// An object that can report what stops it from being used.
    /// </summary>
    public interface IValidate
    {
        System.Collections.Generic.List<ValidateResult> Validate(System.Collections.Generic.List<System.Guid> parentIds);
    }
}
