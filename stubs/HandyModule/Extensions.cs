// Stand-in for the maker's HandyModule library: extension methods for defaults, enum descriptions and forms.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace HandyModule
{
    public static class Extensions
    {
        /// <summary>Gives every writable property that carries a [DefaultValue] that value.</summary>
        public static void ApplyDefaultPropertyValues(this object self)
        {
            if (self == null)
                return;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(self))
            {
                var attribute = property.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
                if (attribute == null || property.IsReadOnly)
                    continue;
                try
                {
                    object value = attribute.Value;
                    Type type = property.PropertyType;
                    if (value != null && !type.IsInstanceOfType(value))
                    {
                        Type target = Nullable.GetUnderlyingType(type) ?? type;
                        if (target.IsEnum)
                            value = value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
                        else if (value is string && property.Converter != null && property.Converter.CanConvertFrom(typeof(string)))
                            value = property.Converter.ConvertFromInvariantString((string)value);
                        else
                            value = Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    property.SetValue(self, value);
                }
                catch (Exception)
                {
                    // a default that does not fit the property is skipped
                }
            }
        }

        /// <summary>The [Description] text of the enum member, else its name.</summary>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
                return "";
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
                return name;
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : name;
        }

        /// <summary>Shows the form if hidden, restores it if minimised, and brings it to the front.</summary>
        public static void ForceActivate(this Form form)
        {
            if (form == null || form.IsDisposed)
                return;
            if (form.InvokeRequired)
            {
                form.Invoke(new Action<Form>(ForceActivate), form);
                return;
            }
            if (!form.Visible)
                form.Show();
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            form.BringToFront();
            form.Activate();
        }

        /// <summary>Calls step every interval ms on the UI thread until it returns false or the control is disposed.</summary>
        public static void DoEffect(this Control control, Func<bool> step, int interval = 15)
        {
            if (control == null || step == null || control.IsDisposed)
                return;
            var timer = new Timer { Interval = Math.Max(1, interval) };
            EventHandler stop = null;
            stop = (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                control.Disposed -= stop;
            };
            control.Disposed += stop;
            timer.Tick += (s, e) =>
            {
                if (control.IsDisposed)
                {
                    stop(null, EventArgs.Empty);
                    return;
                }
                bool more = false;
                try
                {
                    more = step();
                }
                finally
                {
                    if (!more)
                        stop(null, EventArgs.Empty);
                }
            };
            timer.Start();
        }
    }
}
