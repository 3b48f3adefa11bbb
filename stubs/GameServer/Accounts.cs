// The stand-in's players, in memory, shared by the account, social, team and room servers.
// Each server adds the fields it keeps in its own part of the partial class Account.
using System.Collections.Generic;

public partial class Account
{
    public ulong Id;
    public string Name;
}

public static class Accounts
{
    // Every handler and link thread works under this one lock.
    public static readonly object Sync = new object();
    public static readonly Dictionary<ulong, Account> ById = new Dictionary<ulong, Account>();
    static ulong nextId = 1001;

    public static Account Create(string name)
    {
        Account account = new Account { Id = nextId++, Name = name };
        ById[account.Id] = account;
        return account;
    }

    public static Account ByName(string name)
    {
        foreach (Account account in ById.Values)
        {
            if (account.Name == name) return account;
        }
        return null;
    }
}
