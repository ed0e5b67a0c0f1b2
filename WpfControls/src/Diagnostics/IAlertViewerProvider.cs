/*
 * Describes a named source of log alerts with a visibility flag and a settable LogLevel. Events
 * report level, visibility, reset and each added LogEvent, and Startup and Shutdown bracket its
 * use.
 */
using System;
using FENVAVEL.Logging;

//*********************************************************************************
//																				
//  Namespace: WpfControls.Diagnostics
//																				
//================================================================================
namespace WpfControls.Diagnostics
{
	//*********************************************************************************
	//  Interface IAlertViewerProvider
	//=================================================================================
	public interface IAlertViewerProvider
	{
		bool Visible { get; }

        string Name { get; }

        LogLevel Level { get; set; }

        event Action LevelChanged;

        event Action<LogEvent> AlertAdded;

        event Action VisibleChanged;

        event Action Reset;

        void Startup();

        void Shutdown();
    }
}
