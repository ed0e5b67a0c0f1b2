/*
 * Mirrors a RegisterDataMap as six observable collections of BindableRegister, one per register
 * type, so WPF views can bind to each list. CopyFrom walks every RegTypes value, gets the source
 * map's sorted register list and the matching local collection from GetRegisterList, and passes
 * both to syncRegisterList. That helper updates the local collection in place, so bound controls
 * see individual adds, removes and edits rather than a replaced collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Calrevel.Common;
using WpfControls;

namespace WpfControls.Bindable.Common
{
    public class BindableRegisterDataMap : BindingWrapper<RegisterDataMap>
    {
        #region Fields
        /// <summary>
        /// The six collections are created once and never reassigned; the read-only properties
        /// expose them, so bindings always see the same instances.
        /// </summary>
        private ObservableCollection<BindableRegister> treatmentRegisters = new ObservableCollection<BindableRegister>();
        private ObservableCollection<BindableRegister> commandKeyRegisters = new ObservableCollection<BindableRegister>();
        private ObservableCollection<BindableRegister> sourceRegisters = new ObservableCollection<BindableRegister>();
        private ObservableCollection<BindableRegister> functionKeyRegisters = new ObservableCollection<BindableRegister>();
        private ObservableCollection<BindableRegister> stillRegisters = new ObservableCollection<BindableRegister>();
        private ObservableCollection<BindableRegister> playItemRegisters = new ObservableCollection<BindableRegister>();
        #endregion

        #region Constructor
        public BindableRegisterDataMap()
        {
            BaseObject = new RegisterDataMap();
        }
        /// <summary>
        /// Both copy constructors call the parameterless one first, so BaseObject exists before
        /// CopyFrom fills the collections.
        /// </summary>
        public BindableRegisterDataMap(RegisterDataMap copyFrom)
            : this()
        {
            CopyFrom(copyFrom);
        }
        public BindableRegisterDataMap(BindableRegisterDataMap copyFrom)
            : this()
        {
            CopyFrom(copyFrom);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Unwraps the other wrapper and syncs from its BaseObject, so both overloads share one
        /// path.
        /// </summary>
        public override void CopyFrom(BindingWrapper<RegisterDataMap> origonal)
        {
            CopyFrom(origonal.BaseObject);
        }
        public override void CopyFrom(RegisterDataMap copyFrom)
        {
            // Enum.GetValues returns every RegTypes member; a type with no collection here gets
            // null from GetRegisterList, and syncRegisterList then skips it.
            foreach (RegTypes type in Enum.GetValues(typeof(RegTypes)))
            {
                SortedCollection<Register> srcList = copyFrom.GetRegisterList(type);
                ObservableCollection<BindableRegister> tarList = GetRegisterList(type);
                syncRegisterList(srcList, tarList);
            }
        }

        /// <summary>
        /// DDR maps to PlayItemRegisters; any type not named below yields null.
        /// </summary>
        public ObservableCollection<BindableRegister> GetRegisterList(RegTypes type)
        {
            if (type == RegTypes.CmdKey)
                return CommandKeyRegisters;
            else if (type == RegTypes.DDR)
                return PlayItemRegisters;
            else if (type == RegTypes.FuncKey)
                return FunctionKeyRegisters;
            else if (type == RegTypes.Source)
                return sourceRegisters;
            else if (type == RegTypes.Still)
                return StillRegisters;
            else if (type == RegTypes.Treat)
                return TreatmentRegisters;
            else
                return null;
        }
        /// <summary>
        /// Upserts by RegisterID, then prunes. Example: the source holds IDs {1, 2} and the target
        /// holds {2, 5}. ID 1 is missing, so it is appended, giving {2, 5, 1}. ID 2 is updated in
        /// place. The counts 2 and 3 differ, so 5 is removed, leaving {2, 1}. New items go to the
        /// end, so the target keeps its own order, not the source's sort order.
        /// </summary>
        private void syncRegisterList(SortedCollection<Register> registerSourceList, ObservableCollection<BindableRegister> targetList)
        {
            // sanity check
            if (registerSourceList == null || targetList == null)
                return;

            //sync up
            foreach (int registerID in registerSourceList.Keys)
            {
                BindableRegister registerTarget = targetList.FirstOrDefault(r => r.RegisterID == registerID);
                Register registerSource = registerSourceList[registerID];

                if (registerTarget == null)
                {
                    registerTarget = new BindableRegister(registerSource);
                    targetList.Add(registerTarget);
                }
                else
                {
                    registerTarget.CopyFrom(registerSource);
                }
            }

            // After the loop the target holds every source ID, so a larger target count signals
            // entries whose IDs are no longer in the source.
            if (registerSourceList.Count != targetList.Count)
            {
                // Candidates are copied to a list first because removing from the
                // ObservableCollection while enumerating it would throw.
                List<BindableRegister> removeList = targetList.Where(r => !registerSourceList.ContainsID(r.RegisterID)).ToList();
                foreach (BindableRegister bindRegister in removeList)
                    targetList.Remove(bindRegister);
            }
        }
        #endregion

        #region Properties
        public ObservableCollection<BindableRegister> TreatmentRegisters
        {
            get { return treatmentRegisters; }
        }
        public ObservableCollection<BindableRegister> CommandKeyRegisters
        {
            get { return commandKeyRegisters; }
        }
        public ObservableCollection<BindableRegister> SourceRegisters
        {
            get { return sourceRegisters; }
        }
        public ObservableCollection<BindableRegister> FunctionKeyRegisters
        {
            get { return functionKeyRegisters; }
        }
        public ObservableCollection<BindableRegister> StillRegisters
        {
            get { return stillRegisters; }
        }
        public ObservableCollection<BindableRegister> PlayItemRegisters
        {
            get { return playItemRegisters; }
        }
        #endregion
    }

}
