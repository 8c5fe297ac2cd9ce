/*
 * Hosts a two-step export wizard whose current step is the SelectedIndex kept in a WizardViewModel
 * held as DataContext. It creates a selection page and an options page, puts each in a grid whose
 * visibility is bound to a view-model flag, and shares one DocumentContext between them. When a
 * page reports completion, MoveNext selects the next page not marked SkipPage, raises stepAdvanced
 * and validates the new page. Page data changes and view-model step changes are passed on as
 * pageChanged, so a host can re-read PrevEnabled, NextEnabled, ExportEnabled and Title. Outside
 * design mode the constructor must finish its setup before any member that reads SelectedIndex or
 * steps is used.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System;
using System.Windows.Threading;
using System.ComponentModel;
using BuildingSelectionPage = App.Export.SiteSelectionPage;

namespace App.Export
{
    /// <summary>
    /// Interaction logic for WizardControl.xaml
    /// </summary>
    public sealed partial class WizardControl : UserControl
    {
        private event EventHandler stepAdvanced;
        private event EventHandler pageChanged;
        internal IWizardPage[] steps;
        private DocumentContext options = new DocumentContext();

        private static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(WizardControl), new PropertyMetadata());

        public WizardControl()
        {
            InitializeComponent();
            // In design mode no view model is created and steps stays null, so SelectedIndex and
            // every step-dependent property would fail there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.DataContext = new WizardViewModel();
                CreatePages();
                if (pageChanged != null)
                    pageChanged(null, null);
                // Every step change in the view model is then passed on as pageChanged through
                // OnStepChanged.
                GetViewModel().AddStepChanged(new EventHandler(OnStepChanged));
                // All pages get the same DocumentContext, so settings made on one page are seen by
                // the other page and by GetOptions callers.
                foreach (IWizardPage page in steps)
                {
                    page.Options = options;
                }
            }
        }

        public void AddStepAdvanced(EventHandler handler)
        {
            stepAdvanced += handler;
        }

        public void RemoveStepAdvanced(EventHandler handler)
        {
            stepAdvanced -= handler;
        }

        public void AddPageChanged(EventHandler handler)
        {
            pageChanged += handler;
        }

        public void RemovePageChanged(EventHandler handler)
        {
            pageChanged -= handler;
        }

        private void CreatePages()
        {
            BuildingSelectionPage selectionPage = new BuildingSelectionPage();
            OptionsPage optionsPage = new OptionsPage();
            // Data changes on the selection page are passed on as pageChanged, and completion of
            // either page calls MoveNext.
            selectionPage.AddDataChangedHandler(new EventHandler(OnPageDataChanged));
            selectionPage.AddCompletedHandler(new VoidCallback(MoveNext));
            optionsPage.Loaded += new RoutedEventHandler(OnOptionsPageLoaded);
            optionsPage.AddCompleted(new VoidCallback(MoveNext));

            // The visibility binding sits on the wrapping grid, not the page, and resolves
            // BuildingSelectionPCVisible against the inherited DataContext.
            Grid selectionGrid = new Grid() { Margin = new Thickness(0) };
            Binding selectionBinding = new Binding()
            {
                Path = new PropertyPath("BuildingSelectionPCVisible"),
                Converter = new BoolToVisibilityConverter(),
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            selectionGrid.SetBinding(UIElement.VisibilityProperty, selectionBinding);
            selectionGrid.Children.Add(selectionPage);
            layoutGrid.Children.Add(selectionGrid);

            Grid optionsGrid = new Grid() { Margin = new Thickness(0) };
            Binding optionsBinding = new Binding()
            {
                Path = new PropertyPath("ConfirmStartVisible"),
                Converter = new BoolToVisibilityConverter(),
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            optionsGrid.SetBinding(UIElement.VisibilityProperty, optionsBinding);
            optionsGrid.Children.Add(optionsPage);
            layoutGrid.Children.Add(optionsGrid);

            // The array order fixes the step indices that SelectedIndex uses: 0 is the selection
            // page and 1 is the options page.
            steps = new IWizardPage[] { selectionPage, optionsPage };
        }

        private void OnStepChanged(object sender, EventArgs e)
        {
            OnPageDataChanged(null, null);
        }

        public void ActivateCurrentStep()
        {
            // A negative index means no step is selected, so no page is initialized.
            if (SelectedIndex >= 0)
                this.steps[SelectedIndex].Initialize();
        }

        public void StepBack()
        {
            // Decrements without a range check; PrevEnabled tells callers whether an earlier step
            // exists.
            SelectedIndex--;
        }

        public bool PrevEnabled
        {
            get { return SelectedIndex > 0; }
        }

        public bool NextEnabled
        {
            get
            {
                if (SelectedIndex < 0)
                    return false;
                return this.steps[SelectedIndex].NextEnabled;
            }
        }

        public string Title
        {
            get
            {
                // With no step selected, a fixed resource string is returned instead of a page
                // title.
                if (SelectedIndex < 0)
                    return StringResolver.ResolveString(194192415);
                return this.steps[SelectedIndex].Title;
            }
        }

        public DocumentContext GetOptions()
        {
            return this.options;
        }

        public WizardViewModel GetViewModel()
        {
            return (WizardViewModel)this.DataContext;
        }

        public void SetViewModel(WizardViewModel viewModel)
        {
            // Delegates compare equal by target and method, so a new EventHandler removes the one
            // added earlier; the null checks cover a missing old or new model.
            GetViewModel()?.RemoveStepChanged(new EventHandler(OnStepChanged));
            this.DataContext = viewModel;
            viewModel?.AddStepChanged(new EventHandler(OnStepChanged));
        }

        public int SelectedIndex
        {
            // The cast throws if DataContext is not a WizardViewModel, and a null DataContext
            // throws on member access.
            get { return GetViewModel().SelectedIndex; }
            set { GetViewModel().SelectedIndex = value; }
        }

        public void SetTitle(string title)
        {
        }

        public void MovePreviousVisible()
        {
            int index;

            // Walks down from the step before the current one and stops at the first page not
            // skipped, but never goes below 0. From index 2 with index 1 skipped, it reaches 0 and
            // selects it whatever its SkipPage says.
            for (index = Math.Max(0, this.SelectedIndex - 1); index > 0; index--)
            {
                if (!this.steps[index].SkipPage)
                    break;
            }
            this.SelectedIndex = index;
        }

        /// <summary>
        /// Advances to the next page not marked SkipPage. When called from the last page, or when
        /// all later pages are skipped, the index stays on the current page.
        /// </summary>
        private void MoveNext()
        {
            int index;

            // With two steps and index 0, an options page that is not skipped gives 1; if it is
            // skipped, index becomes 2, which is not below steps.Length, so index 0 is kept.
            index = this.SelectedIndex + 1;
            while(index < steps.Length && steps[index].SkipPage)
            {
                index++;
            }
            if (index >= steps.Length)
                index = this.SelectedIndex;
            this.SelectedIndex = index;
            // Raised even when the index did not change, before the new page is validated.
            if (stepAdvanced != null)
                stepAdvanced(null, null);

            if (this.SelectedIndex >= 0)
                this.steps[this.SelectedIndex].Validate();
        }

        private void OnPageDataChanged(object sender, EventArgs e)
        {
            // Sender and arguments are always null, so handlers cannot tell which page changed.
            if (pageChanged != null)
                pageChanged(null, null);
        }

        public bool ExportEnabled
        {
            // A negative index gives false instead of indexing steps.
            get { return SelectedIndex >= 0 && this.steps[SelectedIndex] is OptionsPage; }
        }

        public bool CancelEnabled
        {
            get { return true; }
        }

        private void OnOptionsPageLoaded(object sender, RoutedEventArgs e)
        {
        }

    } // UserControl
} // App.Export
