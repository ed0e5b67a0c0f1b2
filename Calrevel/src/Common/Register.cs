/*
 * Names a register of a RegTypes kind that points at something by LookupID. Equals and GetHashCode
 * both use Id, LookupID, Name and Type, so equal registers hash alike.
 */
using System;
using FENVAVEL;

namespace Calrevel.Common
{
	[Serializable]
	public class Register : IIdentifiable<int>, ICloneable<Register>
	{
		#region  IIdentifiable 
		public int Id { get; set; } = -1;
		#endregion
		public string Name;
		public RegTypes Type;
		public int LookupID;

		public Register(RegTypes type)
		{
			Id = -1;
			Type = type;
			LookupID = -1;
			Name = string.Empty;
		}
		public Register(RegTypes type, int lookupID, string name)
		{
			// Id is not set here and stays at its -1 initializer.
			Type = type;
			Name = name;
			LookupID = lookupID;
		}
		public Register() { }
		public Register(Register copyFrom) { CopyFrom(copyFrom); }
		public void CopyFrom(Register copyFrom)
		{
			if (copyFrom == null) return;
			Id = copyFrom.Id;
			Type = copyFrom.Type;
			Name = copyFrom.Name;
			LookupID = copyFrom.LookupID;
		}

		#region  Methods 
		public override bool Equals(object obj)
		{
			if (obj is Register other)
			{
				if (other.Id != Id) return false;
				else if (other.LookupID != LookupID) return false;
				else if (other.Name != Name) return false;
				else if (other.Type != Type) return false;
				else return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Multiplying by 31 inside unchecked lets overflow wrap instead of throwing, and a null
		/// Name adds 0.
		/// </summary>
		public override int GetHashCode() => unchecked(((Id * 31 + LookupID) * 31 + (Name?.GetHashCode() ?? 0)) * 31 + Type.GetHashCode());

		public Register Clone() => new Register(this);
		#endregion
	}
}
