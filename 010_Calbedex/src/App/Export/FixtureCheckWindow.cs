/*
 * Hosts a wizard control in a window with a two-entry side menu, and keeps a WizardState object as
 * the DataContext so that bindings can follow the wizard's button availability and title. The
 * constructor builds the menu, installs the wizard and sets the state. Outside design mode it then
 * subscribes to page changes, which copy the wizard's flags into the state, and to step advances,
 * which move the menu highlight. The menu highlight comes from MenuSelectedIndex, which is stored
 * in the state. Hiding the window sets the page options' IsEnabled to true, and closing it sets it
 * to false.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PageOptions = DocumentContext;
using Double3Vector = Vector33;

namespace App.Export
{
  public sealed partial class FixtureCheckWindow : Window
  {
    /// <summary>
    /// Created once in the constructor; its steps list is indexed by the same position as the menu
    /// labels.
    /// </summary>
    public readonly WizardControl wizard;

    public FixtureCheckWindow()
    {
      this.InitializeComponent();
      this.InitializeMenu();
      this.wizard = new WizardControl();
      this.contentGrid.Children.Add(this.wizard);
      this.Title += "器具チェック";
      // The state has to be set before OnPageChanged and UpdateMenu run, because GetState reads it
      // back from DataContext and a null state would throw on the first property access.
      this.SetState(new FixtureCheckWindow.WizardState());
      this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      // In the designer no handlers are attached and the state is never refreshed, but the menu is
      // still coloured below.
      if (!DesignerProperties.GetIsInDesignMode(this))
      {
        this.wizard.AddPageChanged(new EventHandler(this.OnPageChanged));
        this.wizard.AddStepAdvanced((sender, e) =>
        {
          this.GetState().MenuSelectedIndex = this.wizard.SelectedIndex;
          this.UpdateMenu();
        });
        // Fills the state once at start-up, before any page-change event has fired.
        this.OnPageChanged(null, null);
      }
      this.UpdateMenu();
    }

    public PageOptions GetPageOptions()
    {
      return this.wizard.GetOptions();
    }

    private void InitializeMenu()
    {
      this.menuList.Items.Add(new Label()
      {
        Content = "1.初期設定",
        Foreground = Brushes.Black
      });
      this.menuList.Items.Add(new Label()
      {
        Content = "2.器具チェック",
        Foreground = Brushes.Black
      });
    }

    private void OnPageChanged(object sender, EventArgs e)
    {
      // Runs RefreshState synchronously on this window's dispatcher, so the bound state is changed
      // on the UI thread.
      this.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(this.RefreshState), Array.Empty<object>());
    }

    public void ApplyEnvironment(EnvironmentConfig config)
    {
      this.GetPageOptions().DisplayName = config.CurrentProduct.Code;
    }

    private void UpdateMenu()
    {
      // Menu label i is read against wizard.steps[i], so there must be at least as many steps as
      // labels. The selected label is white on dark blue, a skipped step is dark gray, and any
      // other label is black on a transparent background.
      for (int index = 0; index < this.menuList.Items.Count; index++)
      {
        ((Label) this.menuList.Items[index]).Foreground = new SolidColorBrush(this.GetState().MenuSelectedIndex == index ? Colors.White : (this.wizard.steps[index].SkipPage ? Colors.DarkGray : Colors.Black));
        ((Label) this.menuList.Items[index]).Background = new SolidColorBrush(this.GetState().MenuSelectedIndex == index ? Color.FromRgb(8, 36, 107) : Colors.Transparent);
      }
    }

    private void OnPreviousClick(object sender, RoutedEventArgs e)
    {
      // The menu index is read back from the wizard after the move, because the wizard chooses
      // which visible page becomes current.
      this.wizard.MovePreviousVisible();
      this.GetState().MenuSelectedIndex = this.wizard.SelectedIndex;
      this.UpdateMenu();
    }

    private void OnNextClick(object sender, RoutedEventArgs e)
    {
      // The menu is not synced here; that happens in the step-advanced handler registered in the
      // constructor.
      this.wizard.ActivateCurrentStep();
    }

    private async void OnHideClick(object sender, RoutedEventArgs e)
    {
      this.GetPageOptions().IsEnabled = true;
      this.Hide();
    }

    private void OnCloseClick(object sender, RoutedEventArgs e)
    {
      this.GetPageOptions().IsEnabled = false;
      this.Close();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // Also covers closes that do not come through the close button, so IsEnabled ends up false
      // however the window closes.
      this.GetPageOptions().IsEnabled = false;
      base.OnClosing(e);
    }

    /// <summary>
    /// A direct cast, so it throws if DataContext is ever set to another type.
    /// </summary>
    public FixtureCheckWindow.WizardState GetState() => (FixtureCheckWindow.WizardState) this.DataContext;

    public void SetState(FixtureCheckWindow.WizardState state) => this.DataContext = state;

    internal void BindDocument(Autodesk.Navisworks.Api.Document document) => this.GetPageOptions().BindDocument(document);

    internal void SetExporter(NavisworksExporter2 exporter)
    {
    }

    internal void SetVector(Double3Vector vector)
    {
    }

    internal void SetTitle(string title)
    {
      // The same title goes to the page options' DisplayName and to the wizard.
      this.GetPageOptions().DisplayName = title;
      this.wizard.SetTitle(title);
    }

    private void RefreshState()
    {
      this.GetState().NextEnabled = this.wizard.NextEnabled;
      this.GetState().PrevEnabled = this.wizard.PrevEnabled;
      this.GetState().ExportEnabled = this.wizard.ExportEnabled;
      this.GetState().CancelEnabled = this.wizard.CancelEnabled;
      // Resets the cancel caption to the same fixed text that WizardState starts with.
      this.GetState().CancelName = "最小化しない";
      this.GetState().Title = this.wizard.Title;
    }

    /// <summary>
    /// Each setter compares the new value with the stored one first and raises PropertyChanged only
    /// on a real change, so an unchanged refresh does not disturb the bindings.
    /// </summary>
    public sealed class WizardState : INotifyPropertyChanged
    {
      private bool prevEnabled;
      private bool nextEnabled;
      private bool exportEnabled;
      private bool cancelEnabled;
      private int menuSelectedIndex;
      private string title;
      private string cancelName = "最小化しない";

      private void OnPropertyChanged(string propertyName)
      {
        if (this.PropertyChanged == null)
          return;
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }

      public event PropertyChangedEventHandler PropertyChanged;

      public bool PrevEnabled
      {
        get => this.prevEnabled;
        set
        {
          if (this.prevEnabled == value)
            return;
          this.prevEnabled = value;
          this.OnPropertyChanged("PrevEnabled");
        }
      }

      public bool NextEnabled
      {
        get => this.nextEnabled;
        set
        {
          if (this.nextEnabled == value)
            return;
          this.nextEnabled = value;
          this.OnPropertyChanged("NextEnabled");
        }
      }

      public string CancelName
      {
        get => this.cancelName;
        set
        {
          if (this.cancelName == value)
            return;
          this.cancelName = value;
          this.OnPropertyChanged("CancelName");
        }
      }

      public bool CancelEnabled
      {
        get => this.cancelEnabled;
        set
        {
          if (this.cancelEnabled == value)
            return;
          this.cancelEnabled = value;
          this.OnPropertyChanged("CancelEnabled");
        }
      }

      public bool ExportEnabled
      {
        get => this.exportEnabled;
        set
        {
          if (this.exportEnabled == value)
            return;
          this.exportEnabled = value;
          this.OnPropertyChanged("ExportEnabled");
        }
      }

      public int MenuSelectedIndex
      {
        get => this.menuSelectedIndex;
        set
        {
          if (this.menuSelectedIndex == value)
            return;
          this.menuSelectedIndex = value;
          this.OnPropertyChanged("MenuSelectedIndex");
        }
      }

      public string Title
      {
        get => this.title;
        set
        {
          if (this.title == value)
            return;
          this.title = value;
          this.OnPropertyChanged("Title");
        }
      }
    }
  }
}
