/*
 * Exercises the template and modeling calls of the proxies object that TestHost builds. Each call
 * is driven through the host's fakes: FakeDialogHost.OnShow scripts what happens in each window,
 * FileName answers file dialogs, and FakeMessageDialog answers questions and records errors. xUnit
 * makes a new instance per test, so every test gets a fresh host and temporary template folder,
 * and the constructor writes a "Sales" template with three settings into it; Dispose deletes the
 * folder. Results are checked through the proxies' read calls and by loading the .gpf XML files
 * directly with the private helpers at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.GpTsSupport.Serializables;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels;
using Xunit;

namespace Obrotro.GroupPolicy.ToStudioUI.Tests
{
    /// <summary>The template and modeling jobs of WebProxies, as the host calls them.</summary>
    public sealed class TemplateJobsTests : IDisposable
    {
        /// <summary>
        /// Both scope documents have no filter sets, so the policy side is empty and only templates
        /// and modeling are in play.
        /// </summary>
        private readonly TestHost _host = new TestHost(TestHost.Scope("Computer"), TestHost.Scope("User"));

        public TemplateJobsTests()
        {
            // The fixture template that every test starts from; whether each setting is on the
            // computer or user side is not in the file but is reported by ReadSettings (CpuUsage
            // comes back as Computer, the others as User).
            WriteTemplate("Sales",
                TestHost.Setting("ClipboardRedirection", "Prohibited"),
                TestHost.Setting("AudioQuality", "Low"),
                TestHost.Setting("CpuUsage", "75"));
        }

        public void Dispose() => _host.Dispose();

        [Fact]
        public void ReadPolilates_ListsBuiltInAndFolderTemplatesWithReadOnlyFlag()
        {
            // ToDictionary throws on a repeated name, so this also checks that each template is
            // listed only once.
            var templates = _host.Proxies.ReadTemplates().ToDictionary(t => t.TemplateName, t => t.IsReadOnly);

            // The two built-in templates are listed without any file in the folder and are flagged
            // read-only; the folder template is not.
            Assert.Equal(new Dictionary<string, bool> { ["Secure Desktop"] = true, ["Low Bandwidth"] = true, ["Sales"] = false }, templates);
        }

        [Fact]
        public void ReadPolilateSettings_ReturnsConfiguredSettingsWithValues()
        {
            var settings = _host.Proxies.ReadSettings(new PolilateId("Sales")).ToList();

            // Settings are compared as sorted "name=value side" strings, so the order ReadSettings
            // returns them in does not matter.
            Assert.Equal(
                new[] { "AudioQuality=Low User", "ClipboardRedirection=Prohibited User", "CpuUsage=75 Computer" },
                settings.Select(s => $"{s.SettingName}={s.Value} {(s.IsUserSetting ? "User" : "Computer")}").OrderBy(s => s));
            Assert.All(settings, s => Assert.Equal("Sales", s.PolicyOrTemplateName));
            // An unknown template gives null rather than an empty sequence.
            Assert.Null(_host.Proxies.ReadSettings(new PolilateId("Nobody")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeletePolilate_AsksAndDeletesTheFileOnlyOnYes(bool answer)
        {
            // The theory runs both answers to the confirmation question.
            _host.Messages.Answer = answer;

            Assert.Equal(answer, _host.Proxies.DeleteTemplate(new PolilateId("Sales")));

            // Exactly one question is asked whatever the answer, and its text names the template.
            Assert.Contains("Sales", Assert.Single(_host.Messages.Questions));
            // The file survives only when the answer was no.
            Assert.Equal(!answer, File.Exists(TemplateFile("Sales")));
        }

        [Fact]
        public void DeleteTemplateSetting_RemovesTheSettingFromTheFile()
        {
            // The removal is checked in the file itself: the remaining setting names are read back
            // from the XML.
            Assert.True(_host.Proxies.DeleteSetting(new SettingId("Sales", "ClipboardRedirection"), false));

            Assert.Equal(new[] { "AudioQuality", "CpuUsage" }, SettingsOf("Sales").Keys.OrderBy(k => k));
        }

        [Fact]
        public void UpdateTemplateSetting_WritesTheValueAcceptedInTheEditor()
        {
            // OnShow runs while the proxy shows the setting editor; Accept sets the value, runs OK
            // and returns IsAccepted as the window result.
            _host.Dialogs.OnShow = vm => Accept((SettingEditor)vm, "Medium");

            Assert.True(_host.Proxies.UpdateSetting(new SettingId("Sales", "AudioQuality"), false));

            Assert.Equal("Medium", SettingsOf("Sales")["AudioQuality"]);
        }

        [Fact]
        public void UpdateTemplateSetting_CancelledEditorLeavesTheFile()
        {
            var before = File.ReadAllText(TemplateFile("Sales"));
            // The value is changed before cancelling, so the test proves an edited value is thrown
            // away, not just that nothing was edited.
            _host.Dialogs.OnShow = vm =>
            {
                ((SettingEditor)vm).Value = "Medium";
                ((SettingEditor)vm).CancelCommand.Execute(null);
                return false;
            };

            _host.Proxies.UpdateSetting(new SettingId("Sales", "AudioQuality"), false);

            // The whole file text is compared, so any rewrite of the file, even with the same
            // settings, fails this.
            Assert.Equal(before, File.ReadAllText(TemplateFile("Sales")));
        }

        /// <summary>Built-in templates are read-only: their settings are not found for editing.</summary>
        [Fact]
        public void TemplateSettingJobs_RefuseBuiltInTemplates()
        {
            // The editor would accept if it were shown; an empty Shown list then proves the
            // refusal comes before any window opens.
            _host.Dialogs.OnShow = vm => Accept((SettingEditor)vm, "Medium");
            var id = new SettingId("Low Bandwidth", "AudioQuality");

            Assert.False(_host.Proxies.UpdateSetting(id, false));
            Assert.False(_host.Proxies.DeleteSetting(id, false));
            Assert.Empty(_host.Dialogs.Shown);
            // The setting is still readable, so the false results come from the read-only check
            // rather than from a missing setting.
            Assert.Contains(_host.Proxies.ReadSettings(new PolilateId("Low Bandwidth")), s => s.SettingName == "AudioQuality");
        }

        [Fact]
        public void ExportPolilate_WritesTheTemplateToTheChosenFile()
        {
            // OutFolder is a subfolder of the template folder, so Dispose removes it, and the
            // top-level *.gpf searches of the template folder in other tests don't see files
            // placed there.
            _host.Dialogs.FileName = Path.Combine(OutFolder(), "exported.gpf");

            Assert.True(_host.Proxies.ExportTemplate(new PolilateId("Secure Desktop")));

            var root = XDocument.Load(_host.Dialogs.FileName).Root;
            Assert.Equal("Secure Desktop", (string)root.Attribute("name"));
            Assert.Equal("Prohibited", SettingsIn(_host.Dialogs.FileName)["ClipboardRedirection"]);
            // A built-in template is exported with all four of its settings, the same four that a
            // copy of it gets below.
            Assert.Equal(4, SettingsIn(_host.Dialogs.FileName).Count);
            // An unknown template exports nothing and returns false.
            Assert.False(_host.Proxies.ExportTemplate(new PolilateId("Nobody")));
        }

        [Fact]
        public void ImportPolilate_AddsTheChosenFileToTheTemplates()
        {
            // The file name differs from the name attribute; the import is then found as
            // "Imported.gpf", so the stored file follows the template name, not the chosen file
            // name.
            _host.Dialogs.FileName = Path.Combine(OutFolder(), "whatever.gpf");
            File.WriteAllText(_host.Dialogs.FileName,
                $"<template name=\"Imported\"><description>x</description>{TestHost.Setting("CpuUsage", "50")}</template>");

            Assert.True(_host.Proxies.ImportTemplate());

            Assert.Contains(_host.Proxies.ReadTemplates(), t => t.TemplateName == "Imported" && !t.IsReadOnly);
            Assert.Equal("50", SettingsOf("Imported")["CpuUsage"]);
        }

        [Theory]
        [InlineData(null, "")]
        [InlineData("bad.gpf", "<policy/>")]
        [InlineData("builtin.gpf", "<template name=\"Low Bandwidth\"/>")]
        public void ImportPolilate_CancelledOrRefusedFileAddsNothing(string fileName, string content)
        {
            // A null file name leaves FakeDialogHost.FileName unset, so the open dialog reports
            // cancel; the other rows give a file whose root is not a template and one named like a
            // built-in template.
            if (fileName != null)
            {
                _host.Dialogs.FileName = Path.Combine(OutFolder(), fileName);
                File.WriteAllText(_host.Dialogs.FileName, content);
            }

            Assert.False(_host.Proxies.ImportTemplate());

            // Cancelling shows no error; each refused file shows exactly one.
            Assert.Equal(fileName == null ? 0 : 1, _host.Messages.Errors.Count);
            // Only the fixture file remains, so nothing was copied in for any row.
            Assert.Equal(new[] { TemplateFile("Sales") }, Directory.GetFiles(_host.TemplateFolder, "*.gpf"));
        }

        [Fact]
        public void CreatePolilateByPolilate_WritesANewTemplateWithTheSourceSettings()
        {
            // The create-template wizard's StartPage is the window shown; the copy is named before
            // Finish.
            _host.Dialogs.OnShow = vm =>
            {
                ((StartPage)vm).CurrentTemplate.DisplayName = "Copy";
                return ((StartPage)vm).Finish();
            };

            Assert.True(_host.Proxies.CreateTemplate(new PolilateId("Secure Desktop")));

            Assert.Equal("Copy", (string)XDocument.Load(TemplateFile("Copy")).Root.Attribute("name"));
            // The copy holds exactly the four settings of "Secure Desktop", in its own file named
            // after the new DisplayName.
            Assert.Equal(
                new[] { "ClientDriveRedirection=Prohibited", "ClientMicrophoneRedirection=Prohibited", "ClipboardRedirection=Prohibited", "SessionReliabilityTimeout=60" },
                SettingsOf("Copy").Select(s => $"{s.Key}={s.Value}").OrderBy(s => s));
        }

        /// <summary>The Summary page refuses an empty name, a name with a character not allowed in a
        /// file name, and the name of another template (in any case): nothing is written.</summary>
        [Theory]
        [InlineData("")]
        [InlineData("a/b")]
        [InlineData("Low Bandwidth")]
        [InlineData("sales")]
        public void CreatePolilateByPolilate_RefusesABadName(string name)
        {
            // Finish returns false for each bad name, so the proxy reports false too.
            _host.Dialogs.OnShow = vm =>
            {
                ((StartPage)vm).CurrentTemplate.DisplayName = name;
                return ((StartPage)vm).Finish();
            };

            Assert.False(_host.Proxies.CreateTemplate(new PolilateId("Secure Desktop")));

            // The single file is the fixture Sales.gpf.
            Assert.Single(Directory.GetFiles(_host.TemplateFolder, "*.gpf"));
        }

        [Fact]
        public void CreatePolilateByPolilate_GivesEachNewTemplateAFreeDefaultName()
        {
            // Finish is called without touching the name, so each copy keeps the default name the
            // wizard offers.
            _host.Dialogs.OnShow = vm => ((StartPage)vm).Finish();

            Assert.True(_host.Proxies.CreateTemplate(new PolilateId("Sales")));
            Assert.True(_host.Proxies.CreateTemplate(new PolilateId("Sales")));

            // Two built-ins, Sales and two copies make five distinct names, which shows the second
            // default name differs from the first; three files are Sales.gpf and the two copies.
            Assert.Equal(5, _host.Proxies.ReadTemplates().Select(t => t.TemplateName).Distinct().Count());
            Assert.Equal(3, Directory.GetFiles(_host.TemplateFolder, "*.gpf").Length);
        }

        [Fact]
        public void UpdatePolilate_RenamedInTheSummaryMovesTheTemplateToItsNewFile()
        {
            _host.Dialogs.OnShow = vm =>
            {
                var wizard = (StartPage)vm;
                // Next moves from the start page to the Summary page, where the rename is made.
                Assert.True(wizard.Next());
                ((Summary)wizard.CurrentPage).CurrentTemplate.DisplayName = "Marketing";
                return wizard.Finish();
            };

            Assert.True(_host.Proxies.UpdateTemplate(new PolilateId("Sales")));

            // Renaming moves the template: the old file is gone rather than left beside the new
            // one.
            Assert.False(File.Exists(TemplateFile("Sales")));
            Assert.Equal("Marketing", (string)XDocument.Load(TemplateFile("Marketing")).Root.Attribute("name"));
            Assert.Equal("Low", SettingsOf("Marketing")["AudioQuality"]);
            // The template list shows no trace of the old name.
            Assert.Equal(new[] { "Low Bandwidth", "Marketing", "Secure Desktop" },
                _host.Proxies.ReadTemplates().Select(t => t.TemplateName).OrderBy(n => n));
        }

        /// <summary>The wizard edits a copy: changes made in a cancelled wizard don't reach the template.</summary>
        [Fact]
        public void UpdatePolilate_CancelledWizardLeavesTheTemplate()
        {
            var before = File.ReadAllText(TemplateFile("Sales"));
            _host.Dialogs.OnShow = vm =>
            {
                var wizard = (StartPage)vm;
                // Both a removed setting and a new name are made on the wizard's template before
                // it is cancelled.
                wizard.CurrentTemplate.Settings.First(s => s.Schema.Name == "CpuUsage").RemoveSetting();
                wizard.CurrentTemplate.DisplayName = "Renamed";
                return false;
            };

            Assert.False(_host.Proxies.UpdateTemplate(new PolilateId("Sales")));

            Assert.Equal(before, File.ReadAllText(TemplateFile("Sales")));
            // Reading back through the proxy shows the setting intact as well, not only the file
            // text.
            Assert.Equal("75", _host.Proxies.ReadSettings(new PolilateId("Sales")).Single(s => s.SettingName == "CpuUsage").Value);
        }

        [Fact]
        public void StartModeling_ReturnsTheReportOfTheAcceptedModelingWindow()
        {
            var report = StartModeling("Report A");

            // Name, user and computer of the report come from the fields set in the modeling
            // window.
            Assert.Equal(new[] { "Report A", @"DOM\ann", "PC1" }, new[] { report.Name, report.User, report.Computer });
            // ReportTime is text in the current UI culture; parsed back, it must not be in the
            // future and not more than a minute old, so it is stamped when the modeling runs.
            var time = DateTime.Parse(report.ReportTime, CultureInfo.CurrentUICulture);
            Assert.InRange(DateTime.Now - time, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void StartModeling_CancelledWindowReturnsNull()
        {
            // A window that is not accepted gives no report at all.
            _host.Dialogs.OnShow = vm => false;

            Assert.Null(_host.Proxies.StartModeling());
        }

        [Fact]
        public void DeleteModelingReport_DeletesAStartedReportOnlyOnce()
        {
            var report = StartModeling("Report A");
            // This report differs from the started one only in its name.
            var other = new ModelingReport { Name = "Report B", User = report.User, Computer = report.Computer, ReportTime = report.ReportTime };

            // The report with a different name is not found, so deletion matches the name too.
            Assert.False(_host.Proxies.DeleteModelingReport(other));
            Assert.True(_host.Proxies.DeleteModelingReport(report));
            // The second deletion of the same report finds nothing.
            Assert.False(_host.Proxies.DeleteModelingReport(report));
        }

        /// <summary>
        /// Fills the modeling window and runs its RunCommand; the window result is whatever
        /// IsAccepted is afterwards, and the proxy's StartModeling result is returned to the test.
        /// </summary>
        private IModelingReport StartModeling(string name)
        {
            _host.Dialogs.OnShow = vm =>
            {
                var window = (ModelingWizardViewModel)vm;
                window.ReportName = name;
                window.User = @"DOM\ann";
                window.Computer = "PC1";
                window.RunCommand.Execute(null);
                return window.IsAccepted;
            };

            return _host.Proxies.StartModeling();
        }

        /// <summary>
        /// Returns IsAccepted rather than true, so the editor's own state after OK decides the
        /// window result.
        /// </summary>
        private static bool Accept(SettingEditor editor, string value)
        {
            editor.Value = value;
            editor.OkCommand.Execute(null);
            return editor.IsAccepted;
        }

        /// <summary>
        /// Folder templates are stored as the template name plus ".gpf" in the host's template
        /// folder.
        /// </summary>
        private string TemplateFile(string name) => Path.Combine(_host.TemplateFolder, name + ".gpf");

        /// <summary>
        /// Writes a template in the same shape the import test uses: a name attribute, a
        /// description element and the setting elements.
        /// </summary>
        private void WriteTemplate(string name, params string[] settings) =>
            File.WriteAllText(TemplateFile(name), $"<template name=\"{name}\"><description>{name} template</description>{string.Concat(settings)}</template>");

        private Dictionary<string, string> SettingsOf(string name) => SettingsIn(TemplateFile(name));

        /// <summary>
        /// Maps each setting element under the root to its text by name attribute; ToDictionary
        /// throws if a name appears twice.
        /// </summary>
        private static Dictionary<string, string> SettingsIn(string path) =>
            XDocument.Load(path).Root.Elements("setting").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);

        /// <summary>
        /// CreateDirectory returns the existing folder when it is already there, so calling this
        /// more than once in a test is fine.
        /// </summary>
        private string OutFolder() => Directory.CreateDirectory(Path.Combine(_host.TemplateFolder, "out")).FullName;
    }
}
