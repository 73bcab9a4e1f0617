// Does the game server's part for the mod, and no more, so that its jobs can be tried from typed
// commands: it stands in for the server, which creates the recipes, places objects, hands players'
// clicks to them and ticks them.
namespace SyriTix.Example
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Components.Auth;
    using Eco.Gameplay.Economy;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;
    using Eco.Gameplay.Skills;
    using Eco.Mods.TechTree;
    using Eco.Shared.Math;
    using Eco.Shared.Utils;
    using Eco.World;
    using Eco.World.Blocks;

    /// <summary>
    /// Each input line runs one command against shared static state. Users live in the players map
    /// by name, placed objects live in the objects list under one-based ids, and every command
    /// looks them up by those keys.
    /// </summary>
    public static class Program
    {
        private const string Usage = @"commands:
  recipes
  user NAME X Y Z [MONEY]
  wall X Y Z
  place SensorTunnelLampItem|SensorStreetLampItem|SensorBarrierItem OWNER X Y Z [RX RZ]
  move NAME X Y Z
  left NAME ID [hammer]
  right NAME ID
  grant OWNER ID NAME
  panel NAME ID FEE
  power ID on|off
  tick
  balance NAME";

        /// <summary>
        /// The single currency used for every deposit, fee and balance. BankAccount keys its
        /// balances by the Currency instance, and Currency does not override equality, so only this
        /// one instance finds the money that was added.
        /// </summary>
        private static readonly Currency currency = new Currency("Credits");
        private static readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        private static readonly List<WorldObject> objects = new List<WorldObject>();
        /// <summary>
        /// Maps the item name given to place onto the Place method of that item type's single
        /// instance. An unknown name throws KeyNotFoundException, which Main turns into the usage
        /// text.
        /// </summary>
        private static readonly Dictionary<string, Func<User, Vector3, Quaternion, WorldObject>> placers =
            new Dictionary<string, Func<User, Vector3, Quaternion, WorldObject>>
            {
                ["SensorTunnelLampItem"] = Item.Get<SensorTunnelLampItem>().Place,
                ["SensorStreetLampItem"] = Item.Get<SensorStreetLampItem>().Place,
                ["SensorBarrierItem"] = Item.Get<SensorBarrierItem>().Place
            };

        public static void Main()
        {
            // The mod reads Mods/SyriTix/config.cfg under the working directory, where the build
            // copies it.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // Each Recipe subclass in the mod's assembly is created once, before the first command
            // is read, so that its constructor has run by the time recipes is typed.
            foreach (var type in typeof(SensorChipRecipe).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(Recipe))))
            {
                Activator.CreateInstance(type);
            }

            string line;
            // The loop ends only at end of input, when ReadLine gives null.
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    // Empty entries are dropped, so repeated spaces are harmless, and a blank line
                    // gives an empty array that Run ignores.
                    Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException ||
                                          e is ArgumentOutOfRangeException || e is KeyNotFoundException)
                {
                    // These exceptions come from bad numbers, too few tokens, an object id out of
                    // range, or an unknown player or item name. Any of them prints the usage text
                    // instead of ending the program.
                    Console.WriteLine(Usage);
                }

                // This runs after every line, including one that failed, so messages an object
                // sent during the command are shown even if the command threw.
                foreach (var player in players.Values)
                {
                    player.Messages.ForEach(message => Console.WriteLine("[to " + player.User.Name + "] " + message));
                    // Clearing after printing makes each message appear once, even though the
                    // Player objects outlive the command.
                    player.Messages.Clear();
                }
            }
        }

        private static void Run(string[] args)
        {
            switch (args.FirstOrDefault())
            {
                case null:
                    break;
                case "recipes":
                    foreach (var table in CraftingComponent.Recipes)
                    {
                        Console.WriteLine(table.Key.Name + ":");
                        foreach (var recipe in table.Value)
                        {
                            // The skill name and level come from the recipe class's RequiresSkill
                            // attribute, not from the recipe instance.
                            var skill = recipe.GetType().GetCustomAttribute<RequiresSkillAttribute>();
                            Console.WriteLine($"  {Elements(recipe.Products)} <- {Elements(recipe.Ingredients)}; " +
                                              $"{recipe.CraftMinutes} min; {skill.SkillType.Name} {skill.Level}");
                        }
                    }
                    break;
                case "user":
                    var user = new User(args[1]) { Position = ReadPosition(args, 2) };
                    // MONEY is the optional sixth token, and it defaults to 0. For example, "user
                    // ann 0 0 0 25" puts 25 Credits in ann's account.
                    user.BankAccount.AddCurrency(currency, args.Length > 5 ? float.Parse(args[5]) : 0);
                    UserManager.OnlineUsers.Add(user);
                    // Reusing a name replaces the Player in the map, while the earlier User stays
                    // in OnlineUsers.
                    players[user.Name] = new Player(user);
                    Console.WriteLine($"{user.Name} online at {user.Position}");
                    break;
                case "wall":
                    World.SetBlock(new Vector3i(int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3])), new WallBlock());
                    break;
                case "place":
                    // The facing is given only when both RX and RZ are present, eight tokens in
                    // all. Without them the right-hand axis is (1, 0, 0).
                    var right = args.Length > 7 ? new Vector3(float.Parse(args[6]), 0, float.Parse(args[7])) : new Vector3(1, 0, 0);
                    var placed = placers[args[1]](players[args[2]].User, ReadPosition(args, 3), new Quaternion(right));
                    objects.Add(placed);
                    // The id is the list count after adding, so the first object placed is #1 and
                    // Find subtracts 1 to index it.
                    Console.WriteLine($"#{objects.Count} {placed.Name} at {placed.Position}");
                    break;
                case "move":
                    players[args[1]].User.Position = ReadPosition(args, 2);
                    break;
                case "left":
                    // The steel hammer is selected only when a fourth token is exactly "hammer";
                    // otherwise the click is made empty-handed.
                    Find(args[2]).OnActLeft(Context(args[1], args.Length > 3 && args[3] == "hammer"));
                    break;
                case "right":
                    Find(args[2]).OnActRight(Context(args[1], false));
                    break;
                case "grant":
                    var granted = Find(args[2]);
                    // The user objects are compared by reference, so only the User object that
                    // placed the object counts as its owner.
                    if (granted.OwnerUser != players[args[1]].User)
                    {
                        Console.WriteLine("only the owner grants access");
                        break;
                    }
                    granted.GetComponent<PropertyAuthComponent>().FullAccessUsers.Add(players[args[3]].User);
                    Console.WriteLine($"{args[3]} has full access to #{args[2]}");
                    break;
                case "panel":
                    var withPanel = Find(args[2]);
                    // A NoOp answer means the object refused to open its panel, and then neither
                    // the fee nor the account is set.
                    if (withPanel.OnActInteract(Context(args[1], false)) == InteractResult.NoOp)
                    {
                        Console.WriteLine("nothing opened");
                        break;
                    }
                    // With the null-conditional assignment, an object lacking a component skips
                    // that assignment, and the value on the right is not evaluated.
                    withPanel.GetComponent<CustomTextComponent>()?.Text = args[3];
                    withPanel.GetComponent<CreditComponent>()?.Currency = currency;
                    // Fees paid at this panel go into the owner's account in the shared currency.
                    withPanel.GetComponent<CreditComponent>()?.BankAccount = withPanel.OwnerUser.BankAccount;
                    Console.WriteLine($"panel of #{args[2]}: fee {args[3]} {currency.CurrencyName}");
                    break;
                case "power":
                    Find(args[1]).GetComponent<PowerGridComponent>().Powered =
                        args[2] == "on" ? true : args[2] == "off" ? false : throw new FormatException();
                    break;
                case "tick":
                    // All objects tick before any state is printed, so each line shows the state
                    // after this tick.
                    objects.ForEach(worldObject => worldObject.Tick());
                    for (var i = 0; i < objects.Count; i++)
                    {
                        var lamp = objects[i].GetComponent<OnOffComponent>();
                        // Objects with an OnOffComponent report on or off. Others read the "Open"
                        // animated state, and a missing or non-bool entry counts as closed.
                        var state = lamp != null ? (lamp.On ? "on" : "off") : objects[i].AnimatedStates.GetOr("Open", false) ? "open" : "closed";
                        Console.WriteLine($"#{i + 1} {objects[i].Name}: {state}");
                    }
                    break;
                case "balance":
                    Console.WriteLine($"{args[1]}: {players[args[1]].User.BankAccount.GetBalance(currency)} {currency.CurrencyName}");
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }

        private static string Elements(CraftingElement[] elements)
        {
            // Two elements, 2 CircuitItem and 1 GlassItem, join to "2 CircuitItem, 1 GlassItem",
            // with each name taken from the item's DisplayName.
            return string.Join(", ", elements.Select(element => element.Quantity + " " + element.Item.DisplayName));
        }

        private static Vector3 ReadPosition(string[] args, int start)
        {
            // Reads three consecutive tokens starting at start as x, y and z. A missing one throws
            // IndexOutOfRangeException.
            return new Vector3(float.Parse(args[start]), float.Parse(args[start + 1]), float.Parse(args[start + 2]));
        }

        private static WorldObject Find(string id)
        {
            // For example, "1" gives objects[0]. Both "0" and an id past the count throw
            // ArgumentOutOfRangeException.
            return objects[int.Parse(id) - 1];
        }

        private static InteractionContext Context(string name, bool hammer)
        {
            // An unknown player name throws KeyNotFoundException.
            return new InteractionContext { Player = players[name], SelectedItem = hammer ? Item.Get<SteelHammerItem>() : null };
        }
    }
}
