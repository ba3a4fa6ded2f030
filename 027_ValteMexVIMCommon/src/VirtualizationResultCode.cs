/*
 * Enums for result severity, common error codes and fault kinds; each member is serialized under
 * its EnumMember value.
 */
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common
{
    /// <summary>
    /// AddError compares these codes by underlying value, from Ok at 0 up to ServerBusy at 5, so
    /// member order is the severity order; inserting or moving a member changes which result wins.
    /// </summary>
    [DataContract(Name = "VirtualizationResultCode", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public enum VirtualizationResultCode
    {
        [EnumMember(Value = @"Ok")]
        Ok,
        [EnumMember(Value = @"UIError")]
        UIError,
        [EnumMember(Value = @"LogicError")]
        LogicError,
        [EnumMember(Value = @"SecurityError")]
        SecurityError,
        [EnumMember(Value = @"InternalError")]
        InternalError,
        [EnumMember(Value = @"ServerBusy")]
        ServerBusy
    }
    
    /// <summary>
    /// VirtualizationError builds resource keys as strErr plus the member name, so renaming a
    /// member requires a matching resource entry.
    /// </summary>
    [DataContract(Name = "VirtualizationCommonErrorCode", Namespace = "StringsVirtualizationServiceNamespace")]
    public enum VirtualizationCommonErrorCode
    {
        [EnumMember(Value = @"Ok")]
        Ok,

        [EnumMember(Value = @"ServerError")]
        ServerError,

        [EnumMember(Value = @"InvalidNodeID")]
        InvalidNodeID,

        [EnumMember(Value = @"EmptyNodeList")]
        EmptyNodeList,

        [EnumMember(Value = @"InvalidTemplateID")]
        InvalidTemplateID,

        [EnumMember(Value = @"EmptyTemplateList")]
        EmptyTemplateList,
    }

    [DataContract(Name = "VirtualizationFaultType", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public enum VirtualizationFaultType
    {
        [EnumMember(Value = @"Unknown")]
        Unknown,

        [EnumMember(Value = @"License")]
        License
    }
}
