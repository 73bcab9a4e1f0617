/*
 * Charges a player the fee shown on an object's custom text, moving money in the object's currency
 * from the player's bank account into the object's bank account, both taken from its
 * CreditComponent. It returns whether Transfers.Transfer succeeded and, on failure, tells the
 * player the fee and currency. The barrier calls it in PARKING mode and opens only on true.
 */
namespace SyriTix
{
    using Eco.Core.Utils;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Economy;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;
    using Eco.Shared.Localization;
    using Eco.Shared.Services;
    using Eco.Shared.View;

    internal class Trading
    {
        public static bool pay(WorldObject obj, Player player)
        {
            var currency = obj.GetComponent<CreditComponent>().Currency;
            var bankAcc = obj.GetComponent<CreditComponent>().BankAccount;
            var stringTarif = obj.GetComponent<CustomTextComponent>().Text;

            // The parse follows the current culture. Text that does not parse leaves tarif at 0,
            // and that 0 is still passed to the transfer.
            float.TryParse(stringTarif, out var tarif);
            var paid = Transfers.Transfer(player.User.BankAccount, bankAcc, currency, tarif, player.User, obj.OwnerUser,
                Localizer.DoStr("Parking '" + obj.Name + "'"));

            if (paid)
            {
                return true;
            }
            else
            {
                // Any failed transfer is reported with this message, which names only the fee and
                // currency.
                player.SendTemporaryMessage(Localizer.DoStr("Not enough money to pay for entrance: " + tarif + " " +
                                                                   currency.CurrencyName), ChatCategory.Inspect);
                return false;
            }
        }
    }
}
