namespace prileno.CommonLib.Helper {
    /// <summary>
    /// Values match the Win32 SECURITY_IMPERSONATION_LEVEL enum and must not be renumbered.
    /// </summary>
    public enum SecurityImpersonationLevel {
        SecurityAnonymous = 0,
        SecurityIdentification = 1,
        SecurityImpersonation = 2,
        SecurityDelegation = 3,
    }

    public enum SecurityTokenType {
        TokenPrimary = 1,
        TokenImpersonation = 2
    }

    /// <summary>
    /// Numbering starts at 1 to match the Win32 TOKEN_INFORMATION_CLASS; the members that follow
    /// increase by one.
    /// </summary>
    public enum TokenInformationClass {
        TokenUser = 1,
        TokenGroups,
        TokenPrivileges,
        TokenOwner,
        TokenPrimaryGroup,
        TokenDefaultDacl,
        TokenSource,
        TokenType,
        TokenImpersonationLevel,
        TokenStatistics,
        TokenRestrictedSids,
        TokenSessionId,
        TokenGroupsAndPrivileges,
        TokenSessionReference,
        TokenSandBoxInert,
        TokenAuditPolicy,
        TokenOrigin
    }
}
