// Stand-in for the game server's API, not the server: placed objects, their interactions and the
// world's blocks, written from what src/ calls.
namespace Eco.Gameplay.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Players;
    using Eco.Shared.Localization;
    using Eco.Shared.Math;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponentAttribute : Attribute
    {
        public RequireComponentAttribute(Type componentType)
        {
            this.ComponentType = componentType;
        }

        public Type ComponentType { get; }
    }

    public class WorldObject
    {
        private readonly List<object> components;

        public WorldObject()
        {
            this.components = this.GetType().GetCustomAttributes<RequireComponentAttribute>(true)
                .Select(attribute => Activator.CreateInstance(attribute.ComponentType)).ToList();
        }

        public virtual LocString DisplayName { get { return Localizer.DoStr(this.GetType().Name); } }
        public string Name { get { return this.DisplayName.ToString(); } }
        public User OwnerUser { get; private set; }
        public Vector3 Position { get; set; }
        public Vector3i Position3i { get { return new Vector3i((int)MathF.Floor(this.Position.x), (int)MathF.Floor(this.Position.y), (int)MathF.Floor(this.Position.z)); } }
        public Quaternion Rotation { get; private set; }
        public Dictionary<string, object> AnimatedStates { get; } = new Dictionary<string, object>();

        /// <summary>
        /// True while the object's power grid delivers power; objects without one always run.
        /// </summary>
        public bool Operating { get { return this.GetComponent<PowerGridComponent>()?.Powered ?? true; } }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public void SetAnimatedState(string state, object value)
        {
            this.AnimatedStates[state] = value;
        }

        /// <summary>
        /// Places the object as the server does when a player uses its item.
        /// </summary>
        internal void Place(User owner, Vector3 position, Quaternion rotation)
        {
            this.OwnerUser = owner;
            this.Position = position;
            this.Rotation = rotation;
            this.Initialize();
            this.OnCreate(owner);
        }

        protected virtual void Initialize() { }

        protected virtual void OnCreate(User user) { }

        /// <summary>
        /// Opens the object's panel.
        /// </summary>
        public virtual InteractResult OnActInteract(InteractionContext context)
        {
            return InteractResult.Success;
        }

        public virtual InteractResult OnActLeft(InteractionContext context)
        {
            return InteractResult.NoOp;
        }

        public virtual InteractResult OnActRight(InteractionContext context)
        {
            return InteractResult.NoOp;
        }

        public virtual void Tick() { }

        public virtual void Destroy() { }
    }
}

namespace Eco.Gameplay.Interactions
{
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Players;

    public class InteractionContext
    {
        public Player Player { get; set; }
        public Item SelectedItem { get; set; }
    }

    public enum InteractResult
    {
        NoOp,
        Success
    }
}

namespace Eco.World
{
    using System.Collections.Generic;
    using Eco.Shared.Math;
    using Eco.World.Blocks;

    public static class World
    {
        private static readonly Dictionary<Vector3i, Block> blocks = new Dictionary<Vector3i, Block>();

        public static Block GetBlock(Vector3i position)
        {
            return blocks.TryGetValue(position, out var block) ? block : new EmptyBlock();
        }

        public static void SetBlock(Vector3i position, Block block)
        {
            blocks[position] = block;
        }
    }
}

namespace Eco.World.Blocks
{
    /// <summary>
    /// A block's ToString names its type, which is how the mod tells walls apart.
    /// </summary>
    public class Block { }

    public class EmptyBlock : Block { }

    public class WallBlock : Block { }
}
