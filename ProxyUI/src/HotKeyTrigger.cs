/*
 * Turns a key combination pressed in a host control into a Triggered notification for a WinForms
 * component. SetHostControl subscribes OnHostKeyDown to the control's KeyDown event. When KeyData
 * equals the configured hot key while the trigger is enabled, RaiseTriggered calls the triggered
 * handlers and the key is marked handled. Three handler lists are kept in delegate fields and
 * changed only through the synchronized Add/Remove methods, which lock on the instance. SetEnabled
 * notifies the execute handlers and SetHotKey the hotKeyChanged handlers, each only when the value
 * actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[DefaultEvent("Execute")]
public sealed class HotKeyTrigger : Component
{
    public HotKeyTrigger()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Registering with the container lets its disposal dispose this trigger too; a null container
    /// throws before InitializeComponent runs.
    /// </summary>
    public HotKeyTrigger(IContainer q)
    {
        q.Add(this);
        this.InitializeComponent();
    }

    private EventHandler execute;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddExecuteHandler(EventHandler q)
    {
        this.execute = (EventHandler)Delegate.Combine(this.execute, q);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveExecuteHandler(EventHandler q)
    {
        this.execute = (EventHandler)Delegate.Remove(this.execute, q);
    }

    private EventHandler hotKeyChanged;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddHotKeyChangedHandler(EventHandler q)
    {
        this.hotKeyChanged = (EventHandler)Delegate.Combine(this.hotKeyChanged, q);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveHotKeyChangedHandler(EventHandler q)
    {
        this.hotKeyChanged = (EventHandler)Delegate.Remove(this.hotKeyChanged, q);
    }

    public bool GetEnabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool q)
    {
        // Setting the same value again does nothing, so handlers on the execute list see only real
        // changes of the enabled state, such as true to false.
        if (this.enabled == q)
        {
            return;
        }
        this.enabled = q;
        if (this.execute != null)
        {
            this.execute(this, EventArgs.Empty);
        }
    }

    public Control GetHostControl()
    {
        return this.hostControl;
    }

    public void SetHostControl(Control q)
    {
        // Detaching from the previous control first means a replaced host stops firing this
        // trigger; passing null leaves the trigger with no host.
        if (this.hostControl != null)
        {
            this.hostControl.KeyDown -= this.OnHostKeyDown;
        }
        this.hostControl = q;
        if (this.hostControl != null)
        {
            this.hostControl.KeyDown += this.OnHostKeyDown;
        }
    }

    public Keys GetHotKey()
    {
        return this.hotKey;
    }

    public void SetHotKey(Keys q)
    {
        if (this.hotKey == q)
        {
            return;
        }
        this.hotKey = q;
        if (this.hotKeyChanged != null)
        {
            this.hotKeyChanged(this, EventArgs.Empty);
        }
    }

    private EventHandler triggered;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddTriggeredHandler(EventHandler q)
    {
        this.triggered = (EventHandler)Delegate.Combine(this.triggered, q);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveTriggeredHandler(EventHandler q)
    {
        this.triggered = (EventHandler)Delegate.Remove(this.triggered, q);
    }

    public void RaiseTriggered()
    {
        // Being disabled blocks direct calls as well as the hot key.
        if (!this.GetEnabled())
        {
            return;
        }
        if (this.triggered != null)
        {
            this.triggered(this, EventArgs.Empty);
        }
    }

    private void OnHostKeyDown(object q, KeyEventArgs r)
    {
        // KeyData includes the modifier bits, so Ctrl+S does not match a HotKey of plain S. While
        // disabled, the key is left to the host control.
        if (r.KeyData == this.hotKey && this.GetEnabled())
        {
            this.RaiseTriggered();
            // Marking the event handled tells the host control the key has been consumed by the
            // trigger.
            r.Handled = true;
        }
    }

    protected override void Dispose(bool q)
    {
        if (q && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(q);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
    }

    /// <summary>
    /// Enabled starts true, so a new trigger fires as soon as a host control and hot key are set;
    /// hotKey starts as Keys.None.
    /// </summary>
    private bool enabled = true;

    private Control hostControl;

    private Keys hotKey;

    private IContainer components;
}
