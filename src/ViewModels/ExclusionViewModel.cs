/*
 * Keeps an editable list of process names, seeded from App.AppSettings.ExclusionList, and exposes
 * add and remove commands for binding. Each command changes the observable collection first, then
 * replaces the settings list with a fresh copy, so both hold the same names.
 */
using ISLC_WPF.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using ViewModels.Commands;

namespace Intelligent_standby_list_cleaner_ISLC.ViewModels
{
    public class ExclusionViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public ExclusionViewModel() {
            // Copies the saved names, so the settings list only changes when a command writes it
            // back.
            ExclusionList = new ObservableCollection<string>(App.AppSettings.ExclusionList);
            AddProcessCommand = new RelayCommand(AddProcess, CanAddProcess);
            RemoveProcessCommand = new RelayCommand(RemoveProcess, CanRemoveProcess);
        }
        private string _processToAdd;
        public string ProcessToAdd
        {
            get { return _processToAdd; }
            set
            {
                _processToAdd = value;
                OnPropertyChanged("ProcessToAdd");
            }
        }
       
        public ObservableCollection<string> ExclusionList { get; set; }
        public string SelectedProcess { get; set; }
        public ICommand AddProcessCommand { get; } //Ajoute ignorer les processus dans le listbox
        public ICommand RemoveProcessCommand { get; } //Enlève ignorer les processus du listbox

        /// <summary>
        /// Adding is enabled only when the typed name has non-whitespace text.
        /// </summary>
        private bool CanAddProcess(object parameter) => !string.IsNullOrWhiteSpace(ProcessToAdd);
        private void AddProcess(object parameter)
        {
             ExclusionList.Add(ProcessToAdd);
            App.AppSettings.ExclusionList = ExclusionList.ToList();
            // Raises the change notification, so a bound text box is emptied after each add.
            ProcessToAdd = string.Empty;
        }

        private bool CanRemoveProcess(object parameter) => !string.IsNullOrWhiteSpace(SelectedProcess);
        private void RemoveProcess(object parameter)
        {
            if (SelectedProcess != null)
            {
                // When a name appears twice, only its first occurrence is removed.
                ExclusionList.Remove(SelectedProcess);
                App.AppSettings.ExclusionList = ExclusionList.ToList();
                SelectedProcess = null;
            }
        }
    }
}
