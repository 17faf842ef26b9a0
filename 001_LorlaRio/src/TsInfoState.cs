using System;

namespace LorlaRio
{
    /// <summary>
    /// Ergebnis von TeamspeakServerQueryInfo.FullRefresh: jeder fehlgeschlagene Schritt setzt sein Bit,
    /// Success kommt hinzu, wenn keine Exception auftrat. MapStructureToNodes liest ToString().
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
