using System;

namespace LorlaRio
{
    /// <summary>
    /// Result of TeamspeakServerQueryInfo.FullRefresh: each failed step sets its bit, and
    /// Success is added when no exception occurred. MapStructureToNodes reads ToString().
    /// </summary>
    [Flags]
    public enum TsInfoState
    {
        Unknown = 0,
        None = 0,
        Success = 1,
        ConnectionFailure = 2,
        QueryPortNoResponse = 4,
        TsPortNotListed = 8,
        LoginFailure = 16,
        LoginSuperAdminFailure = 32,
        GenerelInfoFailure = 64,
        ServerInfoFailure = 128,
        ChannelListFailure = 256,
        PlayerListFailure = 512
    }
}
