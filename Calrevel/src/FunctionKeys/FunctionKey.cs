using FENVAVEL;
using System;
using System.Linq;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
	[Serializable]
	public class FunctionKey : IIdentifiable<int>, ICloneable<FunctionKey>
	{
		/// <summary>
		/// Gets the ID of the FunctionKey.
		/// </summary>
		public int Id { get; set; } = -1;

		/// <summary>
		/// Gets the ID of the Key.
		/// </summary>
		public int KeyID;

		/// <summary>
		/// Gets the Page of the key.
		/// </summary>
		public int Page;
		
		/// <summary>
		/// Gets/Sets the Name of the key.
		/// </summary>
		public string Name;

		/// <summary>
		/// The function of that this key executes.
		/// </summary>
		public string FunctionName { get; private set; }

		/// <summary>
		/// The layers associated to this key.
		/// </summary>
		public int[] AbsoluteLayers;

		/// <summary>
		/// Gets whether or not the key is replacing layers
		/// 'Absolute Layers' or moving them aside.
		/// </summary>
		public bool Absolute
		{
			get
			{
				// Keys without relative support always report Absolute as true, whatever was
				// stored.
				if (!SupportsRelative)
					return true;

				return absolute;
			}

			set
			{
				absolute = value;
			}
		}

		/// <summary>
		/// Gets whether or not the key can do relative functions.
		/// </summary>
		public bool SupportsRelative { get; private set; }

		protected bool absolute = true;

		protected FunctionKey(String functionName)
		{
			FunctionName = functionName;
		}

		protected FunctionKey(String functionName, bool supportsRelative) : this(functionName)
		{
			SupportsRelative = supportsRelative;
		}

		/// <summary>
		/// Called when the properties of the key have been filled out and the key 
		/// is ready to be configured.
		/// </summary>
		public virtual void Execute(SystemMgr sys, FunctionKeyArgs args)
		{
		}

		/// <summary>
		/// Copies the standard data from another FunctionKey object to this one.
		/// </summary>
		/// <param name="copyFrom"></param>
		public virtual void CopyFrom(FunctionKey copyFrom)
		{
			// FunctionName and SupportsRelative are never copied; only the constructors set them.
			if (copyFrom == null)
				return;

			Id = copyFrom.Id;
			KeyID = copyFrom.KeyID;
			Page = copyFrom.Page;
			Name = copyFrom.Name;
			// Copies the stored field rather than the property, so the stored value survives even
			// when this key reports Absolute as true.
			absolute = copyFrom.absolute;

			if (copyFrom.AbsoluteLayers == null)
				AbsoluteLayers = null;
			else
				AbsoluteLayers = (int[])copyFrom.AbsoluteLayers.Clone();
		}

		public override bool Equals(object obj)
		{
			FunctionKey key = obj as FunctionKey;
			if (key == null)
				return false;

			if (key.Id != Id)
				return false;

			if (key.KeyID != KeyID)
				return false;

			if (key.Name != Name)
				return false;

			if (key.Page != Page)
				return false;

			// Two null layer arrays count as equal. Absolute and FunctionName take no part in
			// equality.
			if (key.AbsoluteLayers == null && AbsoluteLayers != null ||
				key.AbsoluteLayers != null && AbsoluteLayers == null)
				return false;

			if (key.AbsoluteLayers != null)
			{
				// Checking the lengths first keeps the loop's indexing inside both arrays.
				if (key.AbsoluteLayers.Length != AbsoluteLayers.Length)
					return false;

				for (int i = 0; i < key.AbsoluteLayers.Length; i++)
				{
					if (key.AbsoluteLayers[i] != AbsoluteLayers[i])
						return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + Id;
				hash = hash * 31 + KeyID;
				hash = hash * 31 + Page;
				hash = hash * 31 + (Name != null ? Name.GetHashCode() : 0);
				if (AbsoluteLayers != null)
				{
					foreach (int layer in AbsoluteLayers)
						hash = hash * 31 + layer;
				}
				return hash;
			}
		}

		/// <summary>
		/// The clone shares the AbsoluteLayers array with this key, so changing an element in one
		/// changes the other; CopyFrom makes its own copy.
		/// </summary>
		public virtual FunctionKey Clone()
		{
			return (FunctionKey)MemberwiseClone();
		}
	}
}
