/*
 * Holds one workspace's name, identity and state flags for data binding and XML persistence. Name
 * and the four flags raise change notifications through SetProperty, while Id, CurrentStateId,
 * IsSystemDefault and WorkspaceType are plain auto-properties that notify nothing. Equality and
 * hashing combine Name, Id and CurrentStateId, so two instances match only when all three agree.
 */
using FENVAVEL.Desktop.Core;
using Prism.Mvvm;
using System;
using System.Xml.Serialization;

namespace FENVAVEL.Desktop.Modules.Workspaces.Models
{
    public class WorkspaceModel : BindableBase, IUniqueIdentifiable
   {
      //******************************************************
      private string _name;
      private bool _isActive;
      private bool _isSelected;
      private bool _isEditing;
      private bool _isInlineEditing;

      //******************************************************
      public WorkspaceModel()
      {
      }

      /// <summary>
      /// Gives a new user workspace two independent fresh GUIDs; XmlSerializer needs the
      /// parameterless constructor above, which leaves both ids at Guid.Empty and Name null.
      /// </summary>
      public WorkspaceModel(string name)
      {
         Name = name;
         Id = System.Guid.NewGuid();
         CurrentStateId = System.Guid.NewGuid();
         WorkspaceType = WorkspaceTypeEnum.UserWorkspace;
      }
      
      //******************************************************
      public string Name
      {
         get { return _name; }
         set { SetProperty(ref _name, value); }
      }

      public Guid       Id             { get; set; }
      public Guid       CurrentStateId { get; set; }

      public bool IsActive
      {
         get { return _isActive; }
         set { SetProperty<bool>(ref _isActive, value); }
      }

      /// <summary>
      /// XmlIgnore keeps selection out of the serialized XML, as it does for the two editing flags
      /// below; IsActive and IsSystemDefault are still written.
      /// </summary>
      [XmlIgnore]
      public bool IsSelected
      {
         get { return _isSelected; }
         set { SetProperty<bool>(ref _isSelected, value); }
      }

      public bool IsSystemDefault
      {
         get;
         set;
      }

      [XmlIgnore]
      public bool IsEditing
      {
         get { return _isEditing; }
         set { SetProperty<bool>(ref _isEditing, value); }
      }

      [XmlIgnore]
      public bool IsInlineEditing
      {
         get { return _isInlineEditing; }
         set { SetProperty<bool>(ref _isInlineEditing, value); }
      }

      public WorkspaceTypeEnum   WorkspaceType  { get; set; }

      //******************************************************
      public void CopyFrom(WorkspaceModel otherModel)
      {
         // Copies the flags and the name but not Id, CurrentStateId, IsSelected or WorkspaceType,
         // so this instance keeps its identity; SetProperty raises notifications only for values
         // that actually change.
         IsActive = otherModel.IsActive;
         IsEditing = otherModel.IsEditing;
         IsInlineEditing = otherModel.IsInlineEditing;
         IsSystemDefault = otherModel.IsSystemDefault;
         Name = otherModel.Name;
      }

      //******************************************************
      // We should check against Name, Id, and CurrentStateId
      public override bool Equals(Object obj)
      {
         var otherModel = obj as WorkspaceModel;
         return otherModel != default &&  Name.Equals(otherModel.Name) && Id.Equals(otherModel.Id) && CurrentStateId.Equals(otherModel.CurrentStateId);
      }

      public override int GetHashCode()
      {
         // XORs the same three values that Equals compares, so equal instances always produce the
         // same hash.
         return Name.GetHashCode() ^ Id.GetHashCode() ^  CurrentStateId.GetHashCode();
      }
   }
}
