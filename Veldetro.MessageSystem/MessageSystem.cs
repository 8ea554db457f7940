using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veldetro.MessageSystem;

namespace Veldetro.MessageSystem
{
    /// <summary>
    /// Shows the tool's message dialogs from a table indexed by message type. It keeps each type's
    /// on/off choice in the application settings and saves it after every dialog that is shown.
    /// </summary>
    public class MessageSystemAPI
    {
        /// <summary>
        /// The instance is created on first access, and every later access returns that same
        /// object.
        /// </summary>
        public static MessageSystemAPI Instance
        {
            // The first access runs the constructor, so that caller pays for creating the timer
            // and building every table entry, including reading the two image resources the table
            // refers to.
            get
            {
                if (MsgSys == null)
                    MsgSys = new MessageSystemAPI();

                // Every caller of Instance shares one msgForm and one msgTimer. If another
                // DisplayMessage call runs while a PRINTINGDONE dialog is still open, for example
                // from an event handled inside its modal loop, the parameterless overload
                // overwrites msgForm, and the pending tick then closes the newer dialog.
                return MsgSys;
            }
        }

        /// <summary>
        /// Shows a message that needs no value. Returns DISABLED if the user has switched it off,
        /// and otherwise returns the mapped button result.
        /// </summary>
        public VeldetroMessageResult DisplayMessage(IWin32Window ParentWindow, VeldetroMessageTypes Type)
        {
            // CANCEL is the result for every dialog outcome the switch below does not list.
            VeldetroMessageResult ReturnValue = VeldetroMessageResult.CANCEL;
            // On every path that reaches the result switch, one of the ShowDialog calls below has
            // replaced this value, because an exception from the second call leaves the method.
            DialogResult win32ReturnValue = DialogResult.Cancel;

            // The form is built from the table before the type check below. The numeric value of
            // Type must therefore be a valid index, or IndexOutOfRangeException is thrown instead
            // of InvalidOperationException. The form is kept in msgForm, which msgTimer_Tick
            // closes.
            msgForm = GetMsgForm(oMessageData[(int)Type]);
            // These are the types whose text is filled from a value, either a string or a count.
            // They must come through one of the Data overloads. Here they throw
            // InvalidOperationException instead of showing an unfilled placeholder such as "{0}".
            // The check runs before the enabled check, so they throw even when the message is
            // switched off.
            switch (Type)
            {
                // DOTFAIL is rejected here because its text takes a count, and only the int
                // overload accepts it. The other eight labels are types that the string overload
                // accepts.
                case VeldetroMessageTypes.DOTFAIL:
                case VeldetroMessageTypes.SAVETEMPLATE:
                case VeldetroMessageTypes.SAVEDESIGN:
                case VeldetroMessageTypes.DELETE:
                // NAMEEXISTS is rejected like the others, although its value goes into the Title
                // rather than the Detail.
                case VeldetroMessageTypes.NAMEEXISTS:
                case VeldetroMessageTypes.INVALIDENTRY:
                case VeldetroMessageTypes.CHANGEFOIL:
                case VeldetroMessageTypes.NEXTLAYER:
                // HEADERROR, PLACEOBJECTINSERTFOILREADYFORPRINT and REPRINTCURRENTROW also take a
                // string in the string overload, but they are not in this list. This overload lets
                // them through and shows their table text without formatting.
                case VeldetroMessageTypes.INSERTFOIL:
                    // The exception carries no message, so a caller can tell this rejection apart
                    // only by its type.
                    throw new InvalidOperationException();
                // Every other type continues to the enabled check. This includes a numeric value
                // that is not a named member but still indexes the table, and IsMessageEnabled
                // then returns true for it.
                default:
                    break;
            }

            // A message that is switched off returns DISABLED. It shows nothing, starts no timer
            // and does not touch the saved settings.
            if (!IsMessageEnabled(Type)) return VeldetroMessageResult.DISABLED;

            // PRINTINGDONE closes by itself after two seconds (Interval 2000 ms) as if OK were
            // pressed. This is a Windows Forms timer, so Tick runs on the UI thread from the
            // message loop that ShowDialog pumps, and that is why the handler can close the modal
            // form. The handler is added once per display and removed again in msgTimer_Tick, or
            // once the dialog is closed first.
            if (Type == VeldetroMessageTypes.PRINTINGDONE)
            {
                // TimeSpan.FromSeconds(2.0).TotalMilliseconds is 2000.0, and the cast gives 2000.
                // The Interval setter rejects values below one, so this expression must stay
                // positive.
                msgTimer.Interval = (int)TimeSpan.FromSeconds(2.0).TotalMilliseconds;
                msgTimer.Tag = msgTimer;
                // The handler is subscribed only for this display. Either the removal after
                // ShowDialog or the removal inside msgTimer_Tick brings the subscription count
                // back to zero before the next display.
                msgTimer.Tick += new EventHandler(msgTimer_Tick);
                // The two seconds count from this call, just before the dialog opens. The tick is
                // handled only once ShowDialog is pumping messages, so it cannot close the form
                // before the form is up.
                msgTimer.Start();
            }

            // If showing the dialog with the given owner throws for any reason, the same dialog is
            // shown again without an owner. An exception from that second call reaches the caller.
            try
            {
                // ShowDialog blocks until the form closes, whether through a button, the window's
                // close box or the timer, and returns the form's DialogResult. A close through the
                // close box yields Cancel.
                win32ReturnValue = msgForm.ShowDialog(ParentWindow);
            }
            catch
            {
                // Without an owner, the dialog is not tied to ParentWindow, but the timer, the
                // result mapping and the repeat handling below work the same.
                win32ReturnValue = msgForm.ShowDialog();
            }

            // Only these four results are mapped. Any other DialogResult, such as Yes, No or
            // Retry, leaves ReturnValue at CANCEL. Abort is reported as USERGUIDE.
            switch (win32ReturnValue)
            {
                // Cancel is also the initial value, so a Cancel result and an unmapped result both
                // end as CANCEL, and the caller cannot tell them apart.
                case DialogResult.Cancel:
                    ReturnValue = VeldetroMessageResult.CANCEL;
                    break;
                case DialogResult.OK:
                    ReturnValue = VeldetroMessageResult.OK;
                    break;
                case DialogResult.Ignore:
                    ReturnValue = VeldetroMessageResult.IGNORE;
                    break;
                // Abort is the only DialogResult that produces USERGUIDE. Which control of the
                // form returns Abort is decided inside MessageForm1.
                case DialogResult.Abort:
                    ReturnValue = VeldetroMessageResult.USERGUIDE;
                    break;
            }
            // This runs for every type. For a type that never started the timer, Stop does
            // nothing, and removing a delegate that was never added leaves the event unchanged.
            // For PRINTINGDONE closed by the user within two seconds, this cancels the pending
            // tick, so the tick cannot close a later dialog. If the tick has already fired,
            // msgTimer_Tick has done both steps already.
            msgTimer.Stop();
            // The removal comes before SetMessageState, so an exception from the settings Save
            // cannot leave the handler attached.
            msgTimer.Tick -= new EventHandler(msgTimer_Tick);

            // Runs after every dialog that was shown. A checked repeat box switches the message
            // off, an unchecked one switches it back on, and in both cases SetMessageState saves
            // the settings. GetMsgForm always returns a MessageForm1, so this test holds for every
            // form built here.
            if (msgForm is MessageForm1)
            {
                // The repeat box is read after the dialog has closed. The form object is still
                // reachable through msgForm, so the box's final state is still available.
                if (((MessageForm1)msgForm).IsRepeatOptionChecked())
                    SetMessageState(Type, false);
                else SetMessageState(Type, true);
            }

            // DISABLED never comes from this return. Only the early exit above the timer block
            // returns DISABLED.
            return ReturnValue;
        }

        /// <summary>
        /// Closes msgForm, the dialog most recently set up for auto-close. Stopping first makes the
        /// timer fire only once. Removing the handler keeps the next auto-closing display from
        /// adding a second subscription, which would run this method twice per tick. Removal with a
        /// new delegate works because delegates compare equal by target and method.
        /// </summary>
        internal void msgTimer_Tick(object sender, EventArgs e)
        {
            // Only ticks from this instance's own timer may close the dialog.
            if (sender == msgTimer)
            {
                // Because the timer is stopped here, the Stop call that follows ShowDialog in the
                // DisplayMessage overload finds nothing left to do.
                msgTimer.Stop();
                msgTimer.Tick -= new EventHandler(msgTimer_Tick);
                // Setting DialogResult before Close makes the pending ShowDialog return OK, and
                // the DisplayMessage overloads map that to VeldetroMessageResult.OK.
                msgForm.DialogResult = DialogResult.OK;
                // Close on a form shown with ShowDialog hides it and ends the modal loop without
                // disposing it. The DisplayMessage overload can therefore still call
                // IsRepeatOptionChecked on it after ShowDialog returns.
                msgForm.Close();
            }
        }

        /// <summary>
        /// Shows a message whose text takes a string value. The eleven types in its switch are
        /// accepted, and the value fills their placeholders through GetMessageData. The enabled
        /// check, the owner fallback and the result mapping follow the parameterless overload. No
        /// timer is started here, so none of these dialogs closes by itself. msgForm is left
        /// untouched, so a tick pending from another display cannot close this form.
        /// </summary>
        public VeldetroMessageResult DisplayMessage(IWin32Window ParentWindow, VeldetroMessageTypes Type, string Data)
        {
            VeldetroMessageResult ReturnValue = VeldetroMessageResult.CANCEL;
            // GetMessageData and GetMsgForm run before the type check. So Data must be non-null
            // even for a type that is rejected afterwards. A malformed REPRINTCURRENTROW value
            // also throws from formatting before InvalidOperationException could be raised.
            MessageData MsgData = GetMessageData(Type, Data);
            // oMsgForm is a local, so msgTimer_Tick never reaches this form. Building it before
            // the type check means a rejected or disabled type still creates a form that is never
            // shown.
            Form oMsgForm = GetMsgForm(MsgData);
            DialogResult Res = DialogResult.Cancel;

            // Only these types accept a string value, and every other type throws
            // InvalidOperationException. GetMessageData formats each of them: NAMEEXISTS into the
            // Title, REPRINTCURRENTROW into two placeholders, and the rest into the Detail.
            switch (Type)
            {
                // Each of these types gets its own formatting in GetMessageData. Adding a type
                // here without a matching case there would show its table text unformatted.
                case VeldetroMessageTypes.SAVETEMPLATE:
                case VeldetroMessageTypes.SAVEDESIGN:
                case VeldetroMessageTypes.DELETE:
                case VeldetroMessageTypes.NAMEEXISTS:
                case VeldetroMessageTypes.INVALIDENTRY:
                case VeldetroMessageTypes.CHANGEFOIL:
                case VeldetroMessageTypes.NEXTLAYER:
                case VeldetroMessageTypes.INSERTFOIL:
                // HEADERROR, PLACEOBJECTINSERTFOILREADYFORPRINT and REPRINTCURRENTROW are accepted
                // only by this overload. The parameterless overload does not reject them.
                case VeldetroMessageTypes.HEADERROR:
                case VeldetroMessageTypes.PLACEOBJECTINSERTFOILREADYFORPRINT:
                case VeldetroMessageTypes.REPRINTCURRENTROW:
                    break;
                default:
                    // DOTFAIL ends up here because its value is an int and has to go through the
                    // int overload. Every type without a placeholder is rejected here as well.
                    throw new InvalidOperationException();
            }

            // The form is already built at this point, but a switched-off message returns DISABLED
            // without showing it or saving any setting.
            if (!IsMessageEnabled(Type)) return VeldetroMessageResult.DISABLED;

            // Same owner fallback as the parameterless overload: any exception from the owned call
            // causes a second, ownerless attempt.
            try
            { 
                Res = oMsgForm.ShowDialog(ParentWindow); 
            }
            catch 
            { 
                // If this second attempt also throws, the exception reaches the caller before the
                // repeat box is read, so the saved flag for the type stays as it was.
                Res = oMsgForm.ShowDialog(); 
            }
            // All three overloads map the four results identically. A change to one mapping has to
            // be repeated in the other two, or callers get different results for the same button.
            switch (Res)
            {
                case DialogResult.Cancel:
                    ReturnValue = VeldetroMessageResult.CANCEL;
                    break;
                case DialogResult.OK:
                    ReturnValue = VeldetroMessageResult.OK;
                    break;
                case DialogResult.Ignore:
                    ReturnValue = VeldetroMessageResult.IGNORE;
                    break;
                case DialogResult.Abort:
                    ReturnValue = VeldetroMessageResult.USERGUIDE;
                    break;
            }
            
            // The cast holds because GetMsgForm always builds a MessageForm1. The repeat rule is
            // the same as in the parameterless overload: checked switches the message off, and
            // unchecked switches it on again.
            if (((MessageForm1)oMsgForm).IsRepeatOptionChecked()) SetMessageState(Type, false);
            else SetMessageState(Type, true);

            // SetMessageState has already saved the settings by the time this value is returned.
            return ReturnValue;
        }

        /// <summary>
        /// Shows a message whose text takes a number. Only DOTFAIL is accepted, and the number
        /// fills the {0} in that entry's Title. The message data and form are built before the type
        /// check, exactly as in the string overload.
        /// </summary>
        public VeldetroMessageResult DisplayMessage(IWin32Window ParentWindow, VeldetroMessageTypes Type, int Data)
        {
            VeldetroMessageResult ReturnValue = VeldetroMessageResult.CANCEL;
            // GetMessageData indexes the table with the numeric value of Type before the DOTFAIL
            // check. A value outside the table therefore throws IndexOutOfRangeException rather
            // than InvalidOperationException.
            MessageData MsgData = GetMessageData(Type, Data);
            // The form is built for every call, including calls that are then rejected by the type
            // check or return DISABLED.
            Form oMsgForm = GetMsgForm(MsgData);
            DialogResult Res = DialogResult.Cancel;

            // Only DOTFAIL gets past this switch. Every path that reaches the timer block below is
            // therefore a DOTFAIL display, and the if around it is always true there.
            switch (Type)
            {
                case VeldetroMessageTypes.DOTFAIL:
                    break;
                default:
                    // The string-taking types throw here too, although GetMessageData would have
                    // returned their table text unformatted for an int.
                    throw new InvalidOperationException();
            }

            // The enabled check comes after type validation, so a wrong type throws even when its
            // message is switched off.
            if (!IsMessageEnabled(Type)) return VeldetroMessageResult.DISABLED;

            // DOTFAIL dialogs close by themselves after one second (1000 ms) with OK, which is
            // returned as VeldetroMessageResult.OK. msgForm has to be set to this form before the
            // timer starts, because msgTimer_Tick closes msgForm and never sees oMsgForm.
            if (Type == VeldetroMessageTypes.DOTFAIL)
            {
                msgForm = oMsgForm;
                // TimeSpan.FromSeconds(1).TotalMilliseconds is 1000.0, and the cast gives 1000.
                // The int 1 converts implicitly to the method's double parameter.
                msgTimer.Interval = (int)TimeSpan.FromSeconds(1).TotalMilliseconds;
                msgTimer.Tag = msgTimer;
                // This is the same subscribe-once pattern as PRINTINGDONE. The removal after
                // ShowDialog, or the one inside msgTimer_Tick, undoes this line.
                msgTimer.Tick += new EventHandler(msgTimer_Tick);
                // The one-second count starts here, just before ShowDialog, and the tick is
                // handled once the modal loop is pumping messages.
                msgTimer.Start();
            }

            try
            { 
                Res = oMsgForm.ShowDialog(ParentWindow); 
            }
            catch 
            { 
                Res = oMsgForm.ShowDialog(); 
            }
            // OK can mean either that the user pressed the OK button or that the timer closed the
            // dialog. The returned value does not tell these two apart.
            switch (Res)
            {
                case DialogResult.Cancel:
                    ReturnValue = VeldetroMessageResult.CANCEL;
                    break;
                case DialogResult.OK:
                    ReturnValue = VeldetroMessageResult.OK;
                    break;
                case DialogResult.Ignore:
                    ReturnValue = VeldetroMessageResult.IGNORE;
                    break;
                case DialogResult.Abort:
                    ReturnValue = VeldetroMessageResult.USERGUIDE;
                    break;
            }
            // If the user closed the dialog within one second, this stops the still-armed timer.
            // If the tick already fired, the handler stopped the timer and removed itself, so
            // these two lines do nothing.
            msgTimer.Stop();
            msgTimer.Tick -= new EventHandler(msgTimer_Tick);
            // The cast is written without the type test used in the parameterless overload.
            // Because GetMsgForm always returns a MessageForm1, both forms of the check behave the
            // same.
            if (((MessageForm1)oMsgForm).IsRepeatOptionChecked()) SetMessageState(Type, false);
            else SetMessageState(Type, true);

            // Like the other overloads, this returns only after the repeat choice has been saved.
            return ReturnValue;
        }

        /// <summary>
        /// Returns the saved on/off flag for a message type. Types with no case here,
        /// REPRINTCURRENTROW for example, always return true, so they are always shown and can
        /// never be switched off. The lock is shared with SetMessageState so that a read cannot run
        /// while a flag is being written and saved.
        /// </summary>
        public bool IsMessageEnabled(VeldetroMessageTypes oMessageType)
        {
            // true is the result for every type without a case below. It is also the result for a
            // numeric value that is not a named member, because no case matches it.
            bool Ret = true;
            // The lock is held only while one property is read. The bool is copied into Ret before
            // the lock is released.
            lock (MsgSystemLock)
            {
                // Each case reads one bool property of Settings.Default. Several property names
                // differ from the enum names, for example MOTOR1HIGHCURRENT reads Motor1HighCrnt
                // and UNEXPECTEDPRESSURECHANGE reads UnexpectedPressure, so the mapping has to be
                // looked up here rather than derived from the enum name.
                switch (oMessageType)
                {
                    case VeldetroMessageTypes.DOTFAIL:
                        // SetMessageState writes the same property for each type. A type added to
                        // one switch but not the other would either always read as enabled or
                        // never have its choice stored.
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.DotFail;
                        break;
                    case VeldetroMessageTypes.HIGHTEMPERATURE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.HighTemperature;
                        break;
                    case VeldetroMessageTypes.NOCOMM:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoComm;
                        break;
                    case VeldetroMessageTypes.NOFOIL:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoFoil;
                        break;
                    case VeldetroMessageTypes.NOXSTOP:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoXStop;
                        break;
                    case VeldetroMessageTypes.NOZSTOP:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoZStop;
                        break;
                    case VeldetroMessageTypes.NOYSTOP:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoYStop;
                        break;
                    case VeldetroMessageTypes.NOPRESSURE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoPressure;
                        break;
                    case VeldetroMessageTypes.PRESSUREBEFOREEXPECTED:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.PressureBeforeExpected;
                        break;
                    case VeldetroMessageTypes.MOTOR1HIGHCURRENT:
                        // Motor1HighCrnt is the setting name as it stands, and SetMessageState
                        // writes to the same name.
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.Motor1HighCrnt;
                        break;
                    case VeldetroMessageTypes.MOTOR2HIGHCURRENT:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.Motor2HighCrnt;
                        break;
                    case VeldetroMessageTypes.ETATIMEOUTX:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ETATimeoutX;
                        break;
                    case VeldetroMessageTypes.ETATIMEOUTY:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ETATimeoutY;
                        break;
                    case VeldetroMessageTypes.ETATIMEOUTZ:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ETATimeoutZ;
                        break;
                    case VeldetroMessageTypes.UNEXPECTEDPRESSURECHANGE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.UnexpectedPressure;
                        break;
                    case VeldetroMessageTypes.UNEXPECTEDTEMPERATURECHANGE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.UnexpectedTemperature;
                        break;
                    case VeldetroMessageTypes.MAXPRESSUREREACHED:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.MaxPressureReached;
                        break;
                    case VeldetroMessageTypes.UPDATEFIRMWARE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.UpdateFirmware;
                        break;
                    case VeldetroMessageTypes.NEWTEMPLATE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NewTemplate;
                        break;
                    case VeldetroMessageTypes.DESIGNPRINT:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.DesignPrint;
                        break;
                    case VeldetroMessageTypes.SAVETEMPLATE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.SaveTemplate;
                        break;
                    case VeldetroMessageTypes.SAVENEWTEMPLATE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.SaveNewTemplate;
                        break;
                    case VeldetroMessageTypes.SAVEDESIGN:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.SaveDesign;
                        break;
                    case VeldetroMessageTypes.SAVENEWDESIGN:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.SaveNewDesign;
                        break;
                    case VeldetroMessageTypes.DELETETEMPLATE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.DeleteTemplate;
                        break;
                    case VeldetroMessageTypes.DELETE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.Delete;
                        break;
                    case VeldetroMessageTypes.CALIBRATIONNEEDED:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.CalibrationNeeded;
                        break;
                    case VeldetroMessageTypes.REPLACETEMPLATE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ReplaceTemplate;
                        break;
                    case VeldetroMessageTypes.NAMEEXISTS:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NameExists;
                        break;
                    case VeldetroMessageTypes.EXCEEDSDIMENSION:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ExceedsDimension;
                        break;
                    case VeldetroMessageTypes.INVALIDENTRY:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.InvalidEntry;
                        break;
                    case VeldetroMessageTypes.CHANGEFOIL:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ChangeFoil;
                        break;
                    case VeldetroMessageTypes.NEXTLAYER:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NextLayer;
                        break;
                    case VeldetroMessageTypes.PRINTINGDONE:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.PrintingDone;
                        break;
                    case VeldetroMessageTypes.PLACEOBJECT:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.PlaceObject;
                        break;
                    case VeldetroMessageTypes.INSERTFOIL:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.InsertFoil;
                        break;
                    case VeldetroMessageTypes.READYFORPRINT:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ReadyForPrint;
                        break;
                    case VeldetroMessageTypes.UNKNOWNPRINTCOMMAND:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.UnknownPrintCommand;
                        break;
                    case VeldetroMessageTypes.THERMALHEADTOOHOT:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ThermalHeadTooHot;
                        break;
                    case VeldetroMessageTypes.PRINTBUFFEROVERFLOW:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.PrintBufferOverflow;
                        break;
                    case VeldetroMessageTypes.FIRMWAREUPDATED:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.FirmwareUpdated;
                        break;
                    case VeldetroMessageTypes.FIRMWAREINSTALLERROR:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.FirmwareInstallError;
                        break;
                    case VeldetroMessageTypes.INTERNALSERVERERROR:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.InternalServerError;
                        break;
                    case VeldetroMessageTypes.UPDATERFILESCORRUPTED:
                        // UPDATERFILESCORRUPTED reads UpdateFilesCorrupted, which is spelled
                        // differently from the enum member. Both switches use this same spelling.
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.UpdateFilesCorrupted;
                        break;
                    case VeldetroMessageTypes.NOINTERNETCONNECTION:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoInternetConnection;
                        break;
                    case VeldetroMessageTypes.SERVICEREQUESTSENT:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.ServiceRequestSent;
                        break;
                    case VeldetroMessageTypes.DESIGNALREADYOPEN:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.DesignAlreadyOpen;
                        break;
                    case VeldetroMessageTypes.HEADERROR:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.HeadError;
                        break;
                    case VeldetroMessageTypes.HEADUP:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.HeadUp;
                        break;
                    case VeldetroMessageTypes.TORQUESENSORERROR:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.TorqueSensorError;
                        break;
                    case VeldetroMessageTypes.NORESPONSESLAVEPROCESSOR:
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.NoResponseSlaveProcessor;
                        break;
                    case VeldetroMessageTypes.PLACEOBJECTINSERTFOILREADYFORPRINT:
                        // This setting name is written in capitals exactly like the enum member,
                        // unlike the other settings.
                        Ret = Veldetro.MessageSystem.Properties.Settings.Default.PLACEOBJECTINSERTFOILREADYFORPRINT;
                        break;
                }
            }
            // The value is returned after the lock has been released. A SetMessageState call on
            // another thread can change the stored flag before the caller acts on this result.
            return Ret;
        }

        /// <summary>
        /// Stores the on/off flag and saves the settings at once, so the user's choice outlasts a
        /// restart of the tool. Types with no case here change nothing, but Save still runs.
        /// </summary>
        public void SetMessageState(VeldetroMessageTypes oMessageType, bool State)
        {
            // The method is public, so code other than the DisplayMessage overloads can switch a
            // message on or off, and that change is saved the same way.
            lock (MsgSystemLock)
            {
                // Each case assigns the property that IsMessageEnabled reads for the same type, so
                // a value written here is what the next enabled check returns.
                switch (oMessageType)
                {
                    case VeldetroMessageTypes.DOTFAIL:
                        // An assignment alone changes only the in-memory Settings.Default object
                        // that IsMessageEnabled reads. The Save call after the switch writes it
                        // out.
                        Veldetro.MessageSystem.Properties.Settings.Default.DotFail = State;
                        break;
                    case VeldetroMessageTypes.HIGHTEMPERATURE:
                        Veldetro.MessageSystem.Properties.Settings.Default.HighTemperature = State;
                        break;
                    case VeldetroMessageTypes.NOCOMM:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoComm = State;
                        break;
                    case VeldetroMessageTypes.NOFOIL:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoFoil = State;
                        break;
                    case VeldetroMessageTypes.NOXSTOP:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoXStop = State;
                        break;
                    case VeldetroMessageTypes.NOZSTOP:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoZStop = State;
                        break;
                    case VeldetroMessageTypes.NOYSTOP:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoYStop = State;
                        break;
                    case VeldetroMessageTypes.NOPRESSURE:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoPressure = State;
                        break;
                    case VeldetroMessageTypes.PRESSUREBEFOREEXPECTED:
                        Veldetro.MessageSystem.Properties.Settings.Default.PressureBeforeExpected = State;
                        break;
                    case VeldetroMessageTypes.MOTOR1HIGHCURRENT:
                        Veldetro.MessageSystem.Properties.Settings.Default.Motor1HighCrnt = State;
                        break;
                    case VeldetroMessageTypes.MOTOR2HIGHCURRENT:
                        Veldetro.MessageSystem.Properties.Settings.Default.Motor2HighCrnt = State;
                        break;
                    case VeldetroMessageTypes.ETATIMEOUTX:
                        Veldetro.MessageSystem.Properties.Settings.Default.ETATimeoutX = State;
                        break;
                    case VeldetroMessageTypes.ETATIMEOUTY:
                        Veldetro.MessageSystem.Properties.Settings.Default.ETATimeoutY = State;
                        break;
                    case VeldetroMessageTypes.ETATIMEOUTZ:
                        Veldetro.MessageSystem.Properties.Settings.Default.ETATimeoutZ = State;
                        break;
                    case VeldetroMessageTypes.UNEXPECTEDPRESSURECHANGE:
                        Veldetro.MessageSystem.Properties.Settings.Default.UnexpectedPressure = State;
                        break;
                    case VeldetroMessageTypes.UNEXPECTEDTEMPERATURECHANGE:
                        Veldetro.MessageSystem.Properties.Settings.Default.UnexpectedTemperature = State;
                        break;
                    case VeldetroMessageTypes.MAXPRESSUREREACHED:
                        Veldetro.MessageSystem.Properties.Settings.Default.MaxPressureReached = State;
                        break;
                    case VeldetroMessageTypes.UPDATEFIRMWARE:
                        Veldetro.MessageSystem.Properties.Settings.Default.UpdateFirmware = State;
                        break;
                    case VeldetroMessageTypes.NEWTEMPLATE:
                        Veldetro.MessageSystem.Properties.Settings.Default.NewTemplate = State;
                        break;
                    case VeldetroMessageTypes.DESIGNPRINT:
                        Veldetro.MessageSystem.Properties.Settings.Default.DesignPrint = State;
                        break;
                    case VeldetroMessageTypes.SAVETEMPLATE:
                        Veldetro.MessageSystem.Properties.Settings.Default.SaveTemplate = State;
                        break;
                    case VeldetroMessageTypes.SAVENEWTEMPLATE:
                        Veldetro.MessageSystem.Properties.Settings.Default.SaveNewTemplate = State;
                        break;
                    case VeldetroMessageTypes.SAVEDESIGN:
                        Veldetro.MessageSystem.Properties.Settings.Default.SaveDesign = State;
                        break;
                    case VeldetroMessageTypes.SAVENEWDESIGN:
                        Veldetro.MessageSystem.Properties.Settings.Default.SaveNewDesign = State;
                        break;
                    case VeldetroMessageTypes.DELETETEMPLATE:
                        Veldetro.MessageSystem.Properties.Settings.Default.DeleteTemplate = State;
                        break;
                    case VeldetroMessageTypes.DELETE:
                        Veldetro.MessageSystem.Properties.Settings.Default.Delete = State;
                        break;
                    case VeldetroMessageTypes.CALIBRATIONNEEDED:
                        Veldetro.MessageSystem.Properties.Settings.Default.CalibrationNeeded = State;
                        break;
                    case VeldetroMessageTypes.REPLACETEMPLATE:
                        Veldetro.MessageSystem.Properties.Settings.Default.ReplaceTemplate = State;
                        break;
                    case VeldetroMessageTypes.NAMEEXISTS:
                        Veldetro.MessageSystem.Properties.Settings.Default.NameExists = State;
                        break;
                    case VeldetroMessageTypes.EXCEEDSDIMENSION:
                        Veldetro.MessageSystem.Properties.Settings.Default.ExceedsDimension = State;
                        break;
                    case VeldetroMessageTypes.INVALIDENTRY:
                        Veldetro.MessageSystem.Properties.Settings.Default.InvalidEntry = State;
                        break;
                    case VeldetroMessageTypes.CHANGEFOIL:
                        Veldetro.MessageSystem.Properties.Settings.Default.ChangeFoil = State;
                        break;
                    case VeldetroMessageTypes.NEXTLAYER:
                        Veldetro.MessageSystem.Properties.Settings.Default.NextLayer = State;
                        break;
                    case VeldetroMessageTypes.PRINTINGDONE:
                        Veldetro.MessageSystem.Properties.Settings.Default.PrintingDone = State;
                        break;
                    case VeldetroMessageTypes.PLACEOBJECT:
                        Veldetro.MessageSystem.Properties.Settings.Default.PlaceObject = State;
                        break;
                    case VeldetroMessageTypes.INSERTFOIL:
                        Veldetro.MessageSystem.Properties.Settings.Default.InsertFoil = State;
                        break;
                    case VeldetroMessageTypes.READYFORPRINT:
                        Veldetro.MessageSystem.Properties.Settings.Default.ReadyForPrint = State;
                        break;
                    case VeldetroMessageTypes.UNKNOWNPRINTCOMMAND:
                        Veldetro.MessageSystem.Properties.Settings.Default.UnknownPrintCommand = State;
                        break;
                    case VeldetroMessageTypes.THERMALHEADTOOHOT:
                        Veldetro.MessageSystem.Properties.Settings.Default.ThermalHeadTooHot = State;
                        break;
                    case VeldetroMessageTypes.PRINTBUFFEROVERFLOW:
                        Veldetro.MessageSystem.Properties.Settings.Default.PrintBufferOverflow = State;
                        break;
                    case VeldetroMessageTypes.FIRMWAREUPDATED:
                        Veldetro.MessageSystem.Properties.Settings.Default.FirmwareUpdated = State;
                        break;
                    case VeldetroMessageTypes.FIRMWAREINSTALLERROR:
                        Veldetro.MessageSystem.Properties.Settings.Default.FirmwareInstallError = State;
                        break;
                    case VeldetroMessageTypes.INTERNALSERVERERROR:
                        Veldetro.MessageSystem.Properties.Settings.Default.InternalServerError = State;
                        break;
                    case VeldetroMessageTypes.UPDATERFILESCORRUPTED:
                        Veldetro.MessageSystem.Properties.Settings.Default.UpdateFilesCorrupted = State;
                        break;
                    case VeldetroMessageTypes.NOINTERNETCONNECTION:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoInternetConnection = State;
                        break;
                    case VeldetroMessageTypes.SERVICEREQUESTSENT:
                        Veldetro.MessageSystem.Properties.Settings.Default.ServiceRequestSent = State;
                        break;
                    case VeldetroMessageTypes.DESIGNALREADYOPEN:
                        Veldetro.MessageSystem.Properties.Settings.Default.DesignAlreadyOpen = State;
                        break;
                    case VeldetroMessageTypes.HEADERROR:
                        Veldetro.MessageSystem.Properties.Settings.Default.HeadError = State;
                        break;
                    case VeldetroMessageTypes.HEADUP:
                        Veldetro.MessageSystem.Properties.Settings.Default.HeadUp = State;
                        break;
                    case VeldetroMessageTypes.TORQUESENSORERROR:
                        Veldetro.MessageSystem.Properties.Settings.Default.TorqueSensorError = State;
                        break;
                    case VeldetroMessageTypes.NORESPONSESLAVEPROCESSOR:
                        Veldetro.MessageSystem.Properties.Settings.Default.NoResponseSlaveProcessor = State;
                        break;
                    case VeldetroMessageTypes.PLACEOBJECTINSERTFOILREADYFORPRINT:
                        // This is the last case. A type without a case still reaches Save, which
                        // then writes the unchanged settings.
                        Veldetro.MessageSystem.Properties.Settings.Default.PLACEOBJECTINSERTFOILREADYFORPRINT = State;
                        break;
                }
                // Save runs inside the lock, so no other SetMessageState call can change a flag
                // while the settings are being written.
                Veldetro.MessageSystem.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Creates the auto-close timer and the message table. The table is the only source of
        /// titles, texts, buttons and images for every message type.
        /// </summary>
        public MessageSystemAPI()
        {
            // The timer is created stopped and with no Tick handler. Its Interval and handler are
            // set per display, only in the PRINTINGDONE and DOTFAIL paths.
            msgTimer = new Timer();
            // Entries are looked up as oMessageData[(int)Type], so an entry's position in this
            // array is the numeric value of the VeldetroMessageTypes member it serves. Inserting,
            // removing or reordering an entry moves every later message onto a different type, so
            // this order has to stay in step with the enum values.
            MessageData[] tmpData = new MessageData[]{
				new MessageData {
					// Every entry sets the eleven MessageData fields, except one that leaves
					// FlowImage out and so gets null, the struct default. Format items such as {0}
					// and {1} take effect only for types that GetMessageData formats. In those
					// texts a literal brace would have to be written doubled, or String.Format
					// throws FormatException. An empty Title or button text is passed to the form
					// as an empty string.
					Level = MessageLevel.WARNING,
					Title = "{0} dots on printer head are found damaged.",
					Detail = "Continuing to print anyway can cause loss of quality of\nthe print out.",
					Button1Text = "Cancel",
					Button2Text = "Print Anyway",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
                    ShowMoreOption = true,
                    MoreDetail = "In order to repair the printer, please contact your distributor or technical support",
                    ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Object was not as expected.",
					Detail = "Printing has been rejected due to severe temperature level in\nprinter head.\n\nPlease check the following:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.\nand wait for printer head to cool down before printing again.",
					Button1Text = "Close Window",
					Button2Text = "",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "There is no communication with printer.",
					Detail = "Please check following before retrying:\n∙ Printer is connected to power and turned on.\n∙ Printer is connected with computer.",
					Button1Text = "Cancel",
					Button2Text = "Retry",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "No foil is inserted.",
					Detail = "Please insert foil and retry printing.",
					Button1Text = "Cancel",
					Button2Text = "Retry",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Sorry, printer is damaged.",
					Detail = "Please contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Sorry, printer is damaged.",
					Detail = "Please contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Sorry, printer is damaged.",
					Detail = "Please contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "No object found.",
					Detail = "Please check following before retry:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.",
					Button1Text = "Cancel",
					Button2Text = "Retry",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Object was found before than expected.",
					Detail = "Do you want to continue anyway?\n\nPlease check following before retry:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.",
					Button1Text = "Cancel",
					Button2Text = "Continue",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Foil jam",
					Detail = "Printing has been rejected.\nPlease check the foil.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Foil jam",
					Detail = "Printing has been rejected.\nPlease check the foil.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Obstacles are interrupting printer.",
					Detail = "Printing has been rejected.\n\nPlease do following before printing again:\n∙ Check that object is placed correctly on printer.\n∙ Remove any non related objects from printer.\n∙ Make sure there is enough space around the printer.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Obstacles are interrupting printer.",
					Detail = "Printing has been rejected.\n\nPlease do following before printing again:\n∙ Check that object is placed correctly on printer.\n∙ Remove any non related objects from printer.\n∙ Make sure there is enough space around the printer.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Obstacles are interrupting printer.",
					Detail = "Printing has been rejected.\n\nPlease do following before printing again:\n∙ Check that object is placed correctly on printer.\n∙ Remove any non related objects from printer.\n∙ Make sure there is enough space around the printer.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Object was not as expected.",
					Detail = "Printing has been rejected.\n\nPlease check following before printing again:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Object was not as expected.",
					Detail = "Printing has been rejected.\n\nPlease check following before printing again:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Object was not as expected.",
					Detail = "Printing has been rejected.\n\nPlease check following before printing again:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "This PC tool version requires updated printer firmware.",
					Detail = "Please update printer firmware.",
					Button1Text = "Cancel",
					Button2Text = "Update Printer Firmware",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "This printer firmware version requires updated PC tool.",
					Detail = "Please update FOILfast TT Printer PC tool.",
					Button1Text = "Cancel",
					Button2Text = "Update FOILfast TT Printer PC Tool",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "The printer firmware is different than expected.",
					Detail = "Do you want to check its compatibility from the server?.",
					Button1Text = "No",
					Button2Text = "Yes",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Please be sure that all values for the object are correct.",
					Detail = "Faulty values can cause severe damage on thermal head or\ncause object not to be recognized.",
					Button1Text = "Cancel",
					Button2Text = "Continue",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "",
					Detail = "Do you want to design a print on this template now?",
					Button1Text = "",
					Button2Text = "Yes",
					Button3Text = "No",
					FlowImage = null,
					ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Do you want to save the changes to {0}?",
					Button1Text = "Cancel",
					Button2Text = "Yes",
					Button3Text = "No",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Do you want to exit template without completing?",
					Button1Text = "Yes",
					Button2Text = "No",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Do you want to save the changes to {0}?",
					Button1Text = "Cancel",
					Button2Text = "Yes",
					Button3Text = "No",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Do you want to save this design?",
					Button1Text = "Cancel",
					Button2Text = "Yes",
					Button3Text = "No",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Are you sure you want to delete this template?",
					Button1Text = "Yes",
					Button2Text = "No",
					Button3Text = "",
					ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Are you sure you want to delete {0}?",
					Button1Text = "Yes",
					Button2Text = "No",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Calibration is needed.",
					Detail = "The printer is not calibrated.\nPlease calibrate the printer to ensure correct printing.",
					Button1Text = "Print Anyway",
					Button2Text = "Go to calibration",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "You cannot replace a Formatic template.",
					Detail = "Please select another name.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "{0} already exists.",
					Detail = "Do you want to replace it?",
					Button1Text = "",
					Button2Text = "Yes",
					Button3Text = "No",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Object exceeds dimensions of printer table.",
					Detail = "In order to place object on printer you must use specific\nbutton in program to lift up printer head.",
					Button1Text = "Cancel Entry",
					Button2Text = "Keep Entry",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "Find button when designing your print.",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Invalid Entry",
					Detail = "{0}",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "",
					Detail = "Please change to {0} foil before continuing to print.",
					Button1Text = "Cancel",
					Button2Text = "Continue",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "",
					Detail = "Press OK to print {0}. Change foil if needed.",
					Button1Text = "Cancel",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "",
					Detail = "Printing was successfully done. Please close window.",
					Button1Text = "",
					Button2Text = "Close",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Place object on printer with precision!",
					Detail = "",
					Button1Text = "Cancel",
					Button2Text = "Done",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "",
					Detail = "Insert {0} foil.",
					Button1Text = "Cancel",
					Button2Text = "Done",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "You are now ready to print.",
					Detail = "Be aware of moving printer head!",
					Button1Text = "Cancel",
					Button2Text = "Print",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "There seems to be a problem between software and\nfirmware.",
					Detail = "Please search for updates and update if found.",
					Button1Text = "Cancel",
					Button2Text = "Search for Updates",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Printer head is too hot.",
					Detail = "Wait for it to cool down before printing again.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Print buffer overflow occured during printing.",
					Detail = "Some of the print areas might be partially printer.\nPlease use a faster computer to ensure correct printing.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Firmware is successfully installed.",
					Detail = "",
					Button1Text = "",
					Button2Text = "Close",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Sorry, installation of firmware was unsuccessful.",
					Detail = "Please contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Sorry, installation of software was unsuccessful due to\nerror in server.",
					Detail = "Please contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Sorry, there seems to be a problem with the updater\nfiles.",
					Detail = "Please reinstall software.",
					Button1Text = "",
					Button2Text = "Close",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Unable to connect with designated server",
					Detail = "Please check following before retrying:\n. Check your internect connection. Please reconnect, if it is\n  disconnected, and then retry.\n. May be the designated server is down at this point in time.\n  Please retry later.",
					Button1Text = "Close",
					Button2Text = "Retry",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If the problem persists, please contact your distributor or technical support",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Your request has been successfully sent.",
					Detail = "You will be contacted by one of our service technicians\nas soon as possible.",
					Button1Text = "",
					Button2Text = "Close",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "",
					Detail = "Design is already open.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Printer head error",
					Detail = "{0}\nPlease see section 6 \"Troubleshooting\" in user guide.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Printer head raised during printing",
					Detail = "Please try printing again",
					Button1Text = "Cancel",
					Button2Text = "Retry Printing",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = true,
					MoreDetail = "If problem persists, please see section 6 \"Troubleshooting\" in",
					ShowServiceRequest = true
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Printing cannot be started due to torque sensor error.\nPlease contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "",
					Detail = "Printing cannot be started because secondary processor is not\nresponding. Please contact your distributor or technical support.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Follow this illustration carefully",
					Detail = "Place object on printer with precision!\nMake sure the cover is aligned properly.\nInsert {0} foil.\nYou are now ready to print.\nBe aware of moving printer head!",
					Button1Text = "Cancel",
					Button2Text = "Print",
					Button3Text = "",
					FlowImage = Properties.Resources.PlaceObject,
                    ShowRepeatOption = true,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Circle test failed",
					Detail = "Calibration is needed.\nDo you want to calibrate?",
					Button1Text = "Exit",
					Button2Text = "Calibrate",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Circle test passed",
					Detail = "Calibration is not needed.\nDo you want to perform calibration?",
					Button1Text = "Exit",
					Button2Text = "Calibrate Anyway",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "No layer selected for printing",
					Detail = "Please select \"Print Active\" for specified layer in layer window.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.WARNING,
					Title = "Print area not selected",
					Detail = "No print area is selected to insert image",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Select next print action",
					Detail = "Reprint current line: [{0}]\nor\nPrint next line: [{1}]",
					Button1Text = "Cancel",
					Button2Text = "Reprint Current Line",
					Button3Text = "Print Next Line",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Feature not available in standard version",
					Detail = "Please enable professional version to use this feature",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Calibration completed successfully",
					Detail = "Do you want to retest circle print?",
					Button1Text = "Close Window",
					Button2Text = "Circle Print",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData {
					Level = MessageLevel.INFO,
					Title = "Power off FOILfast TT Printer",
					Detail = "FOILfast TT Printer printhead is moved to safe location for\ntransportation.\nPlease power off FOILfast TT Printer within a minute to keep the head\nin safe place for transportation.\n**Please attach lock tool  (item SPUP000097) for transportation\nproperly!**\nAdd original packaging material and box and make sure\neverything is fixed.\nAdd a note with problem description if you send the machine\nfor repair.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = Properties.Resources.UFP_042,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData
				{
					Level = MessageLevel.WARNING,
					Title = "Object was not found.",
					Detail = "Printing has been rejected.\n\nPlease check following before printing again:\n∙ Object is placed correctly on printer.\n∙ Selected template matches object.",
					Button1Text = "",
					Button2Text = "Close Window",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				},
				new MessageData
				{
					Level = MessageLevel.WARNING,
					Title = "An update is already in progress.",
					Detail = "Please wait until it has finished and then try again.",
					Button1Text = "",
					Button2Text = "OK",
					Button3Text = "",
					FlowImage = null,
					ShowRepeatOption = false,
					ShowMoreOption = false,
					MoreDetail = "",
					ShowServiceRequest = false
				}
			};

            // The table is assigned once here, and the readonly field cannot be given a new array
            // after construction.
            oMessageData = tmpData;
        }

        /// <summary>
        /// This is System.Windows.Forms.Timer, the only Timer type in scope. One timer serves both
        /// auto-closing displays, PRINTINGDONE and DOTFAIL.
        /// </summary>
        private Timer msgTimer;
        /// <summary>
        /// The dialog that msgTimer_Tick closes. The parameterless overload sets it for every
        /// message it builds, and the int overload sets it only for DOTFAIL.
        /// </summary>
        Form msgForm;
        /// <summary>
        /// readonly fixes only the array reference. It is assigned once, in the constructor.
        /// </summary>
        private readonly MessageData[] oMessageData;
        /// <summary>
        /// Only the Instance getter writes this field. The constructor is public, so instances
        /// created directly neither replace this one nor share its msgForm and msgTimer. They do
        /// share the lock and the settings.
        /// </summary>
        private static MessageSystemAPI MsgSys = null;
        /// <summary>
        /// Static, so every instance uses the same lock, just as they all read and write the same
        /// Settings.Default.
        /// </summary>
        private static object MsgSystemLock = new object();

        /// <summary>
        /// Returns the message data for Type with its placeholders filled from Data. Types not
        /// listed below come back without any formatting. Data is passed as a format argument and
        /// not as the format string, so braces inside it appear as they are.
        /// </summary>
        private MessageData GetMessageData(VeldetroMessageTypes Type, string Data)
        {
            // If the numeric value of Type lies outside the table, this line throws
            // IndexOutOfRangeException, before Data is read.
            MessageData ret = oMessageData[(int)Type];
            // Values of 25 characters or more are put on their own line before formatting. A
            // 24-character name stays inline in "Do you want to save the changes to {0}?", while a
            // 25-character one is inserted as "\n" plus the name, 26 characters in all. Data must
            // not be null, because Length is read before anything else.
            if (Data.Length >= 25) Data = "\n" + Data;
            // Types with no case keep their table text unchanged, placeholders included, and the
            // line-break prefix added above has no effect on them.
            switch (Type)
            {
                case VeldetroMessageTypes.SAVETEMPLATE:
                case VeldetroMessageTypes.SAVEDESIGN:
                case VeldetroMessageTypes.DELETE:
                case VeldetroMessageTypes.INVALIDENTRY:
                case VeldetroMessageTypes.CHANGEFOIL:
                case VeldetroMessageTypes.NEXTLAYER:
                case VeldetroMessageTypes.INSERTFOIL:
                case VeldetroMessageTypes.HEADERROR:
                case VeldetroMessageTypes.PLACEOBJECTINSERTFOILREADYFORPRINT:
                    // For example, the Detail "Do you want to save the changes to {0}?" with Data
                    // "Lid" becomes "Do you want to save the changes to Lid?". A Detail with no
                    // format item comes back unchanged.
                    ret.Detail = String.Format(ret.Detail, Data);
                    break;
                case VeldetroMessageTypes.NAMEEXISTS:
                    // For a Title "{0} already exists." and Data "Lid", the result is "Lid already
                    // exists.". A name of 25 characters or more makes the Title start with a line
                    // break, because of the length rule above.
                    ret.Title = String.Format(ret.Title, Data);
                    break;
                case VeldetroMessageTypes.REPRINTCURRENTROW:
                    // The length rule above may have put a '\n' in front of the value. Without
                    // removing it, Split would return an empty first part, {0} would be blank and
                    // {1} would get what should be {0}. An empty Data throws
                    // IndexOutOfRangeException here, because Data[0] is read before any check.
                    if (Data[0] == '\n') Data = Data.Remove(0, 1);
                    // The string[] from Split binds to Format's params object[] through array
                    // covariance, so each line becomes its own argument. For example, "Row 7\nRow
                    // 8" gives {0} = "Row 7" and {1} = "Row 8". Data without a '\n' yields a
                    // single argument and Format throws FormatException on {1}, so Data must hold
                    // at least two lines. Lines after the second are ignored.
                    ret.Detail = String.Format(ret.Detail, Data.Split('\n'));
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Only DOTFAIL is formatted, and the count fills its Title. Every other type comes back
        /// unformatted.
        /// </summary>
        private MessageData GetMessageData(VeldetroMessageTypes Type, int Data)
        {
	        // The int overload has no length rule, so a count never gets a line break in front of
	        // it. A value of Type outside the table throws IndexOutOfRangeException here, before
	        // the type check in DisplayMessage.
	        MessageData ret = oMessageData[(int)Type];
	        switch (Type)
	        {
		        case VeldetroMessageTypes.DOTFAIL:
			        // Format turns the int into text with the current culture. For example, 12 in
			        // "{0} dots on printer head are found damaged." gives "12 dots on printer head
			        // are found damaged.". A Title without {0} comes back unchanged.
			        ret.Title = String.Format(ret.Title, Data);
			        break;
	        }
	        return ret;
        }

        /// <summary>
        /// Builds a new MessageForm1 for each call. The warning icon appears only for
        /// MessageLevel.WARNING, and INFO messages show none. The three button texts are passed
        /// through unchanged, including empty ones.
        /// </summary>
        private Form GetMsgForm(MessageData MsgData)
        {
            // A new form is created on every call, so nothing about one dialog, such as the state
            // of its repeat box, carries over to the next display through the form object.
            MessageForm1 MsgBox = new MessageForm1();
            // Only the result of the comparison is passed, so any level other than WARNING is
            // treated like INFO.
            MsgBox.ShowWarningIcon(MsgData.Level == MessageLevel.WARNING);
            // MoreDetail and ShowServiceRequest are passed even when ShowMoreOption is false. What
            // the form does with them in that case is decided inside MessageForm1.
            MsgBox.ShowMoreOptions(MsgData.ShowMoreOption, MsgData.MoreDetail, MsgData.ShowServiceRequest);
            // FlowImage is null for most entries, and it is handed over here without a null check.
            MsgBox.ShowFlowImage(MsgData.FlowImage);
            // Title and Detail arrive already formatted by GetMessageData, so the form receives
            // final text and never sees a filled format item.
            MsgBox.ShowMessage(MsgData.Title, MsgData.Detail);
            // The box set up here is the one that DisplayMessage reads through
            // IsRepeatOptionChecked after the dialog closes, and that reading decides the saved
            // on/off flag.
            MsgBox.ShowRepeatOption(MsgData.ShowRepeatOption);
            MsgBox.ButtonLabels(MsgData.Button1Text, MsgData.Button2Text, MsgData.Button3Text);
            // The form is returned as Form. The DisplayMessage overloads cast it back to
            // MessageForm1 to read the repeat box.
            return MsgBox;
        }
    }
}
