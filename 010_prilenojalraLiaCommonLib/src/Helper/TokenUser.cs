/*
 * Managed shapes for reading Windows token information. TokenInformationClass numbers the kinds of
 * information starting at 1, and TokenUser wraps one SidAndAttributes, which is a SID pointer plus
 * attribute bits. Neither struct has a StructLayout attribute, so both use the default sequential
 * layout.
 */
using System;

namespace prileno.jalraLiaCommonLib.Helper
{
    public struct SidAndAttributes
    {
        public IntPtr pSid;
        public uint Attributes;
    }
    public enum TokenInformationClass
    {
        TokenUser = 1,
        TokenGroups = 2,
        TokenPrivileges = 3,
        TokenOwner = 4,
        TokenPrimaryGroup = 5,
        TokenDefaultDacl = 6,
        TokenSource = 7,
        TokenType = 8,
        TokenImpersonationLevel = 9,
        TokenStatistics = 10,
        TokenRestrictedSids = 11,
        TokenSessionId = 12,
        TokenGroupsAndPrivileges = 13,
        TokenSessionReference = 14,
        TokenSandBoxInert = 15,
        TokenAuditPolicy = 16,
        TokenOrigin = 17
    }

    public struct TokenUser
    {
        public SidAndAttributes User;
    }
}
