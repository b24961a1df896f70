// Stand-in for the parameter access of the industrial camera SDK (Basler.Pylon): parameter names,
// parameter interfaces and a camera's parameter collection. Each parameter holds its value within
// its range, as the device does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Basler.Pylon
{
    public enum IntegerValueCorrection
    {
        None,
        Nearest
    }

    /// <summary>
    /// The enumeration parameters, by name.
    /// </summary>
    public enum ParameterListEnum
    {
        GainAuto,
        ExposureAuto,
        ExposureMode,
        AcquisitionMode
    }

    public class IntegerName
    {
        public IntegerName(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class FloatName
    {
        public FloatName(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class BooleanName
    {
        public BooleanName(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class EnumName
    {
        public EnumName(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static explicit operator ParameterListEnum(EnumName name)
        {
            return (ParameterListEnum)Enum.Parse(typeof(ParameterListEnum), name.Name);
        }
    }

    public interface IParameter
    {
        string Name { get; }
    }

    public interface IIntegerParameter : IParameter
    {
        void SetValue(long value);
        void SetValue(long value, IntegerValueCorrection correction);
        bool TrySetToMinimum();
        long GetMaximum();
        long GetValue();
    }

    public interface IFloatParameter : IParameter
    {
        void SetValue(double value);
        void SetToMaximum();
        double GetValue();
    }

    public interface IBooleanParameter : IParameter
    {
        bool TrySetValue(bool value);
    }

    public interface IEnumParameter : IParameter
    {
        void SetValue(string value);
        bool TrySetValue(string value);
        bool CanSetValue(string value);
    }

    public interface IParameterCollection : IEnumerable<IParameter>
    {
        IIntegerParameter this[IntegerName name] { get; }
        IFloatParameter this[FloatName name] { get; }
        IBooleanParameter this[BooleanName name] { get; }
        IEnumParameter this[EnumName name] { get; }
        IEnumParameter this[ParameterListEnum list] { get; }
    }

    internal class ParameterCollection : IParameterCollection
    {
        private readonly Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>();

        public void Add(IParameter parameter)
        {
            parameters.Add(parameter.Name, parameter);
        }

        public IIntegerParameter this[IntegerName name] => (IIntegerParameter)parameters[name.Name];
        public IFloatParameter this[FloatName name] => (IFloatParameter)parameters[name.Name];
        public IBooleanParameter this[BooleanName name] => (IBooleanParameter)parameters[name.Name];
        public IEnumParameter this[EnumName name] => (IEnumParameter)parameters[name.Name];
        public IEnumParameter this[ParameterListEnum list] => (IEnumParameter)parameters[list.ToString()];

        public IEnumerator<IParameter> GetEnumerator()
        {
            return parameters.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal class IntegerParameter : IIntegerParameter
    {
        private readonly long minimum;
        private readonly Func<long> maximum;
        private long value;

        /// <summary>
        /// The maximum is a function because it may depend on other parameters (an offset on the
        /// image width).
        /// </summary>
        public IntegerParameter(string name, long minimum, Func<long> maximum, long value)
        {
            Name = name;
            this.minimum = minimum;
            this.maximum = maximum;
            this.value = value;
        }

        public string Name { get; }

        /// <summary>
        /// Only the range is checked here; the SDK also rejects values that are off the parameter's
        /// increment.
        /// </summary>
        public void SetValue(long value)
        {
            if (value < minimum || value > GetMaximum())
            {
                throw new ArgumentOutOfRangeException(Name, value, "Value must be between " + minimum + " and " + GetMaximum() + ".");
            }
            this.value = value;
        }

        public void SetValue(long value, IntegerValueCorrection correction)
        {
            if (correction == IntegerValueCorrection.Nearest)
            {
                value = Math.Min(Math.Max(value, minimum), GetMaximum());
            }
            SetValue(value);
        }

        /// <summary>
        /// This always sets the minimum and returns true, while the SDK returns false when the
        /// parameter is not writable.
        /// </summary>
        public bool TrySetToMinimum()
        {
            value = minimum;
            return true;
        }

        public long GetMaximum()
        {
            return maximum();
        }

        public long GetValue()
        {
            return value;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal class FloatParameter : IFloatParameter
    {
        private readonly double minimum;
        private readonly double maximum;
        private double value;

        public FloatParameter(string name, double minimum, double maximum, double value)
        {
            Name = name;
            this.minimum = minimum;
            this.maximum = maximum;
            this.value = value;
        }

        public string Name { get; }

        public void SetValue(double value)
        {
            if (value < minimum || value > maximum)
            {
                throw new ArgumentOutOfRangeException(Name, value, "Value must be between " + minimum + " and " + maximum + ".");
            }
            this.value = value;
        }

        public void SetToMaximum()
        {
            value = maximum;
        }

        public double GetValue()
        {
            return value;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal class BooleanParameter : IBooleanParameter
    {
        public BooleanParameter(string name, bool value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public bool Value { get; private set; }

        /// <summary>
        /// This always stores the value and returns true, while the SDK returns false when the
        /// parameter is not writable.
        /// </summary>
        public bool TrySetValue(bool value)
        {
            Value = value;
            return true;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    internal class EnumParameter : IEnumParameter
    {
        private readonly string[] values;

        public EnumParameter(string name, string value, params string[] values)
        {
            Name = name;
            Value = value;
            this.values = values;
        }

        public string Name { get; }

        public string Value { get; private set; }

        public void SetValue(string value)
        {
            if (!CanSetValue(value))
            {
                throw new ArgumentException("'" + value + "' is not a value of " + Name + ".", Name);
            }
            Value = value;
        }

        public bool TrySetValue(string value)
        {
            if (!CanSetValue(value))
            {
                return false;
            }
            Value = value;
            return true;
        }

        public bool CanSetValue(string value)
        {
            return values.Contains(value);
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
