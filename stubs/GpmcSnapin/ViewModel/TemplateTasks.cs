// Stand-in for the maker's Obrotro.GroupPolicy.GpmcSnapin library: the template tasks of the
// snap-in, importing a template file into the template folder and exporting a template to a file,
// through a file dialog shown by the registered IDialogHost.
using System;
using System.IO;
using System.Windows.Forms;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel.Templates;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public class TemplateTasks
    {
        private static readonly string DefaultExtension = TemplateManager.Extension.TrimStart('.');
        private static readonly string FileFilter =
            "Policy template files (*" + TemplateManager.Extension + ")|*" + TemplateManager.Extension + "|All files (*.*)|*.*";

        private readonly IUnityContainer _container;

        public TemplateTasks(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Asks for a template file, reads it and adds it to the templates of the template folder.
        /// false when the user cancelled the dialog.
        /// </summary>
        public bool ImportTemplate()
        {
            var dialog = new OpenFileDialog
            {
                Title = "Import Template",
                Filter = FileFilter,
                DefaultExt = DefaultExtension,
                CheckFileExists = true,
                Multiselect = false
            };
            if (!GetDialogHost().ShowDialog(dialog) || string.IsNullOrEmpty(dialog.FileName))
            {
                return false;
            }

            try
            {
                var template = TemplateManager.ReadFile(dialog.FileName);
                var manager = TemplateManager.LoadTemplates();
                manager.Add(template); // replaces a user template of the same name
                manager.Save();
                return true;
            }
            catch (Exception ex) when (IsFileError(ex))
            {
                ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>Asks for a file name and writes the template to it (nothing when cancelled).</summary>
        public void ExportTemplate(GpfTemplate template)
        {
            var dialog = new SaveFileDialog
            {
                Title = "Export Template",
                Filter = FileFilter,
                DefaultExt = DefaultExtension,
                AddExtension = true,
                OverwritePrompt = true,
                FileName = template.Name + "." + DefaultExtension
            };
            if (!GetDialogHost().ShowDialog(dialog) || string.IsNullOrEmpty(dialog.FileName))
            {
                return;
            }

            try
            {
                TemplateManager.WriteFile(template, dialog.FileName);
            }
            catch (Exception ex) when (IsFileError(ex))
            {
                ShowError(ex.Message);
            }
        }

        private static bool IsFileError(Exception ex)
        {
            return ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is InvalidOperationException
                   || ex is System.Xml.XmlException;
        }

        /// <summary>Tells the user through the registered message dialog (when there is one).</summary>
        private void ShowError(string message)
        {
            if (_container.IsRegistered<IMessageDialog>())
            {
                _container.Resolve<IMessageDialog>().ShowError(message);
            }
        }

        private IDialogHost GetDialogHost()
        {
            if (!_container.IsRegistered<IDialogHost>())
            {
                throw new InvalidOperationException("No IDialogHost is registered to show the file dialog.");
            }
            return _container.Resolve<IDialogHost>();
        }
    }
}
