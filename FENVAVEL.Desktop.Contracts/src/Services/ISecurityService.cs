/*
 * Declares lock settings access: reading returns the lock state with a success flag, and password
 * checks return bool.
 */
using System;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface ISecurityService
    {
        event Action IsAvailableChanged;
        bool IsAvailable { get; }

        (bool lockEnabled, bool success) GetSecuritySettings();

        bool SetSecuritySettings(string currentPassword, bool isEnabled, string newPassword);
        bool Authenticate(string password);
    }
}
