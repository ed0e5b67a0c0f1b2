/*
 * Shares global user options as LocalUserOptionsToEvaluate through a query and a change event. It
 * also exposes trigger methods and commands that open test forms.
 */
using FENVAVEL.Desktop.Core;
using System;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IGlobalSettingsAggregateService
    {
        event EventHandler<LocalUserOptionsToEvaluate> GlobalUserOptionsChanged;

        LocalUserOptionsToEvaluate QueryGlobalUserOption();

        void TriggerSmcToStartUpRemotingClient();

        void TriggerServiceToChangePacketsProcessed();

        void TriggerLogicalFiddler();

        void OpenTestRunnerForm();

        void OpenLoopbackTestForm();
    }
}
