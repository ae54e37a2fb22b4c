/*
 * Shows Active Directory picker dialogs over a WPF window and turns the choice into plain values:
 * a list of user identities or one organizational unit path. Both methods pass the window hosting
 * the parent as dialog owner, and return an empty list or null when ShowDialog returns false.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using Obrotro.Console.CommonControls.ActiveDirectory;
using Obrotro.GroupPolicy.Utilities;
using System.Windows;
using Obrotro.GroupPolicy.ToStudioLib.Log;

namespace Obrotro.GroupPolicy.ToStudioUI.Services
{
    public class LocalProxies : NonUiProxies
    {
        public override IList<UserIdentity> ShowUserPicker(Window parent, bool allowMultiple)
        {
            var picker = new ADIdentityPicker
            {
                MultipleSelect = allowMultiple
            };

            // A null parent passes a null owner to the dialog.
            var ownerWindow = parent != null ? Window.GetWindow(parent) : null;
            if (!picker.ShowDialog(ownerWindow))
            {
                return new UserIdentity[0];
            }

            // Only SamName and DisplayName are carried into each UserIdentity.
            return
               picker.Identities.Select(
                   i => new UserIdentity() { Name = i.SamName, DisplayName = i.DisplayName }).ToList();
        }

        public override string ShowOuPicker(Window parent)
        {
            Tracer.TraceInformation("LocalProxies.cs-29");
            var picker = new ADSingleContainerBrowser();
            try
            {
                // OK is enabled only for paths containing "OU=" in any case, so "OU=Sales,DC=x"
                // qualifies and "CN=Users,DC=x" does not.
                picker.EnableOkFunc = (adsPath =>
                    adsPath.IndexOf("OU=", StringComparison.OrdinalIgnoreCase) > -1);
                picker.FilterFunc = (adsPath, displayName, objectClass) =>
                    objectClass.IndexOf("organizationalUnit", StringComparison.OrdinalIgnoreCase) > -1;
                // Browsing is rooted at the current domain; only its path string outlives these
                // using blocks.
                using (var domain = Domain.GetCurrentDomain())
                {
                    using (var domainEntry = domain.GetDirectoryEntry())
                    {
                        picker.RootPath = domainEntry.Path;
                    }
                }

                var ownerWindow = parent != null ? Window.GetWindow(parent) : null;
                if (picker.ShowDialog(ownerWindow))
                {
                    return picker.Path;
                }
                return null;
            }
            finally
            {
                // Disposes the picker on every exit, including exceptions from the domain lookup.
                picker.Dispose();
            }
        }
    }
}
