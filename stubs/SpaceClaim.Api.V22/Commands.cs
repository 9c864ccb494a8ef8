// Stand-in of the CAD host's command registry and add-in interfaces (namespaces SpaceClaim.Api.V22 and
// SpaceClaim.Api.V22.Extensibility). A command runs its Executing handlers only when its update leaves it enabled.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Extensibility;

namespace SpaceClaim.Api.V22
{
    public class Command
    {
        static readonly Dictionary<string, Command> registry = new Dictionary<string, Command>();
        string text;
        Command(string name) { Name = name; }

        public static Command Create(string name)
        {
            var c = new Command(name);
            registry[name] = c;
            return c;
        }
        public static Command GetCommand(string name)
        {
            Command c;
            if (registry.TryGetValue(name, out c)) return c;
            return BuiltIn.Get(name);
        }

        public string Name { get; private set; }
        public string Text
        {
            get { return text; }
            set
            {
                string old = text;
                text = value;
                if (TextChanged != null && old != value) TextChanged(this, new CommandTextChangedEventArgs(old, value));
            }
        }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public Image HintImage { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsChecked { get; set; }
        public bool IsVisible { get; set; } = true;
        object controlState;
        /// <summary>The control's state; a combo box's selected item is the command's text, as the box shows it.</summary>
        public object ControlState
        {
            get { return controlState; }
            set { controlState = value; var combo = value as ComboBoxState; if (combo != null) Text = combo.SelectedItem; }
        }
        public event EventHandler<CommandTextChangedEventArgs> TextChanged;
        public event EventHandler Updating;
        public event EventHandler<ExecutingEventArgs> Executing;

        /// <summary>Runs the command's update handlers, as the host does before it shows or runs a command.</summary>
        public void Update() { if (Updating != null) Updating(this, EventArgs.Empty); }

        /// <summary>Runs the command if its update leaves it enabled.</summary>
        public void Execute()
        {
            Update();
            if (!IsEnabled) return;
            if (Executing != null) Executing(this, new ExecutingEventArgs(new ExecutionContext(), Rectangle.Empty));
            else if (BuiltInAction != null) BuiltInAction();
        }
        public static void Execute(string name)
        {
            var c = GetCommand(name);
            if (c != null) c.Execute();
        }
        internal Action BuiltInAction;
        internal static Command CreateBuiltIn(string name, Action action) { var c = Create(name); c.BuiltInAction = action; return c; }
    }

    public class CommandTextChangedEventArgs : EventArgs
    {
        public CommandTextChangedEventArgs(string oldText, string newText) { OldText = oldText; NewText = newText; }
        public string OldText { get; private set; }
        public string NewText { get; private set; }
    }

    public class ExecutingEventArgs : EventArgs
    {
        public ExecutingEventArgs(ExecutionContext context, Rectangle buttonRect) { Context = context; ButtonRect = buttonRect; }
        public ExecutionContext Context { get; private set; }
        public Rectangle ButtonRect { get; private set; }
    }

    public class ExecutionContext { }

    public class SpinBoxState
    {
        public double Value { get; private set; }
        public double MinimumValue { get; private set; }
        public double MaximumValue { get; private set; }
        public static SpinBoxState Create(double value, double min, double max) { return new SpinBoxState { Value = value, MinimumValue = min, MaximumValue = max }; }
    }

    public class ComboBoxState
    {
        public IList<string> Items { get; private set; }
        public int SelectedIndex { get; private set; }
        public bool IsFixed { get; private set; }
        public string SelectedItem { get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; } }
        public static ComboBoxState CreateFixed(IList<string> items, int selectedIndex) { return new ComboBoxState { Items = items.ToList(), SelectedIndex = selectedIndex, IsFixed = true }; }
    }

    public static class Application
    {
        internal static readonly List<OptionsPage> optionsPages = new List<OptionsPage>();
        internal static readonly Dictionary<Type, List<object>> selectionHandlers = new Dictionary<Type, List<object>>();
        internal static readonly List<PropertyDisplay> propertyDisplays = new List<PropertyDisplay>();
        internal static readonly List<SheetMetalFormHandler> formHandlers = new List<SheetMetalFormHandler>();
        public static IWin32Window MainWindow { get; set; }
        public static ICollection<OptionsPage> OptionsPages { get { return optionsPages.ToList(); } }
        public static ICollection<PropertyDisplay> PropertyDisplays { get { return propertyDisplays.ToList(); } }
        public static ICollection<SheetMetalFormHandler> FormHandlers { get { return formHandlers.ToList(); } }
        public static void AddOptionsPage(OptionsPage page) { optionsPages.Add(page); }
        public static void AddSelectionHandler<T>(SelectionHandler<T> handler) where T : class, IDocObject
        {
            List<object> list;
            if (!selectionHandlers.TryGetValue(typeof(T), out list)) selectionHandlers[typeof(T)] = list = new List<object>();
            list.Add(handler);
        }
        public static void AddPropertyDisplay(PropertyDisplay display) { propertyDisplays.Add(display); }
        public static void AddSheetMetalFormHandler(SheetMetalFormHandler handler) { formHandlers.Add(handler); }

        /// <summary>The selection results the registered handlers give for a selected object, as the host asks them.</summary>
        public static ICollection<SelectionResult> GetSelectionResults(IDocObject selected)
        {
            var results = new List<SelectionResult>();
            foreach (var pair in selectionHandlers.Where(p => p.Key.IsInstanceOfType(selected)))
                foreach (var handler in pair.Value)
                    results.AddRange((IEnumerable<SelectionResult>)handler.GetType().GetMethod("CreateSelectionResults").Invoke(handler, new object[] { selected }));
            return results;
        }
    }

    public abstract class SelectionHandler<T> where T : class, IDocObject
    {
        public abstract ICollection<SelectionResult> CreateSelectionResults(T selectedObject);
    }

    public class SelectionResult
    {
        public string Text { get; private set; }
        public ICollection<IDocObject> Objects { get; private set; }
        public static SelectionResult Create(string text, IEnumerable<IDocObject> objects) { return new SelectionResult { Text = text, Objects = objects.ToList() }; }
    }
}

namespace SpaceClaim.Api.V22.Extensibility
{
    public interface IExtensibility
    {
        bool Connect();
        void Disconnect();
    }

    public interface ICommandExtensibility { void Initialize(); }

    public interface IRibbonExtensibility { string GetCustomUI(); }

    public abstract class AddIn { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CapsuleAttribute : Attribute { public string Guid { get; set; } }

    public abstract class Capsule
    {
        protected Capsule(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>Creates its command and ties the command's update and execution to the virtual handlers.</summary>
    public class CommandCapsule : Capsule
    {
        readonly string text, hint;
        readonly Image image;
        public CommandCapsule(string name, string text, Image image, string hint) : base(name) { this.text = text; this.image = image; this.hint = hint; }
        public CommandCapsule(string name, string text, Image image) : this(name, text, image, null) { }
        public CommandCapsule(string name, string text) : this(name, text, null, null) { }
        public CommandCapsule(string name) : this(name, null, null, null) { }
        public Command Command { get; private set; }
        public void Initialize()
        {
            Command = Command.Create(Name);
            Command.Text = text;
            Command.Hint = hint;
            Command.Image = image;
            Command.Updating += (s, e) => OnUpdate(Command);
            Command.Executing += (s, e) => OnExecute(Command, e.Context, e.ButtonRect);
            OnInitialize(Command);
        }
        protected virtual void OnInitialize(Command command) { }
        protected virtual void OnUpdate(Command command) { }
        protected virtual void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect) { }
    }

    public abstract class OptionsPage
    {
        public abstract Command Command { get; }
        public abstract Control CreateControl();
        public virtual void OnLoad(Control pageControl) { }
        public virtual void OnSave(Control pageControl) { }
    }
}
