// Stand-in for the game server's API, not the server: players, their access and their money,
// written from what src/ calls.
namespace Eco.Gameplay.Players
{
    using System.Collections.Generic;
    using Eco.Gameplay.Economy;
    using Eco.Shared.Localization;
    using Eco.Shared.Math;
    using Eco.Shared.Services;

    public class User
    {
        public User(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
        public Vector3 Position { get; set; }
        public BankAccount BankAccount { get; } = new BankAccount();
    }

    public class Player
    {
        public Player(User user)
        {
            this.User = user;
        }

        public User User { get; }

        /// <summary>
        /// What the player was shown, oldest first; the host prints and clears it.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        public void SendTemporaryMessage(LocString message, ChatCategory category)
        {
            this.Messages.Add(message.ToString());
        }
    }

    public static class UserManager
    {
        public static List<User> OnlineUsers { get; } = new List<User>();
    }
}

namespace Eco.Gameplay.Auth
{
    using Eco.Gameplay.Components.Auth;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;

    public enum AccessType
    {
        FullAccess
    }

    public static class AuthManager
    {
        /// <summary>
        /// The owner and the users the owner granted full access are authorized.
        /// </summary>
        public static bool IsAuthorized(object target, User user, AccessType accessType)
        {
            var worldObject = target as WorldObject;
            return worldObject != null && (user.Equals(worldObject.OwnerUser) ||
                (worldObject.GetComponent<PropertyAuthComponent>()?.FullAccessUsers.Contains(user) ?? false));
        }
    }
}

namespace Eco.Gameplay.Economy
{
    using System.Collections.Generic;
    using Eco.Gameplay.Players;
    using Eco.Shared.Localization;

    public class Currency
    {
        public Currency(string name)
        {
            this.CurrencyName = name;
        }

        public string CurrencyName { get; }
    }

    public class BankAccount
    {
        private readonly Dictionary<Currency, float> balances = new Dictionary<Currency, float>();

        public float GetBalance(Currency currency)
        {
            return this.balances.TryGetValue(currency, out var balance) ? balance : 0;
        }

        public void AddCurrency(Currency currency, float amount)
        {
            this.balances[currency] = this.GetBalance(currency) + amount;
        }
    }

    public static class Transfers
    {
        /// <summary>
        /// Moves the amount when the source account holds it; answers false otherwise.
        /// </summary>
        public static bool Transfer(BankAccount source, BankAccount target, Currency currency, float amount, User sender,
            User receiver, LocString description)
        {
            if (source.GetBalance(currency) < amount)
            {
                return false;
            }
            source.AddCurrency(currency, -amount);
            target.AddCurrency(currency, amount);
            return true;
        }
    }
}
