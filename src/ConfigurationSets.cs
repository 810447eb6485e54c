using System;
using OpenRTM.Core;

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(AnonymousType = true)]
[System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
public class ConfigurationSets
{
    private ConfigurationSetsConfigurationSet[] configurationSetField;

    [System.Xml.Serialization.XmlElement("ConfigurationSet")]
    public ConfigurationSetsConfigurationSet[] ConfigurationSet
    {
        get { return configurationSetField; }
        set { configurationSetField = value; }
    }
}

[System.Serializable]
[System.Xml.Serialization.XmlType(AnonymousType = true)]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
public class ConfigurationSetsConfigurationSet
{
    private ConfigurationSetsConfigurationSetConfiguration[] configurationField;
    private string idField;
    private string descriptionField;

    [System.Xml.Serialization.XmlElement("Configuration")]
    public ConfigurationSetsConfigurationSetConfiguration[] Configuration
    {
        get { return configurationField; }
        set { configurationField = value; }
    }

    [System.Xml.Serialization.XmlAttribute]
    public string ID
    {
        get { return idField; }
        set { idField = value; }
    }

    [System.Xml.Serialization.XmlAttribute]
    public string Description
    {
        get { return descriptionField; }
        set { descriptionField = value; }
    }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(AnonymousType = true)]
public class ConfigurationSetsConfigurationSetConfiguration
{
    private string nameField;
    private string valueField;

    [System.Xml.Serialization.XmlAttribute]
    public string Name
    {
        get { return nameField; }
        set { nameField = value; }
    }

    [System.Xml.Serialization.XmlText]
    public string Value
    {
        get { return valueField; }
        set { valueField = value; }
    }
}

namespace OpenRTM.Core
{

    public abstract class ValidatorAttribute : Attribute
    {
	    public abstract IValidator Validator { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited=false)]
    public class RangeValidatorAttribute : ValidatorAttribute
    {
        private readonly IValidator _validator;
        public RangeValidatorAttribute(int lower, int upper)
        {
            _validator =  new RangeValidator<int>(lower, upper);
        }

        public RangeValidatorAttribute(long lower, long upper)
        {
            _validator = new RangeValidator<long>(lower, upper);
        }

        public RangeValidatorAttribute(float lower, float upper)
        {
            _validator = new RangeValidator<float>(lower, upper);
        }

        public RangeValidatorAttribute(double lower, double upper)
        {
            _validator = new RangeValidator<double>(lower, upper);
        }

        public RangeValidatorAttribute(string lower, string upper)
        {
            _validator = new RangeValidator<string>(lower, upper);
        }

        public override IValidator Validator
        {
            get { return _validator; }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class StringLengthValidatorAttribute : ValidatorAttribute
    {
        private readonly IValidator _validator;
        public StringLengthValidatorAttribute(int upper) : this(0, upper) { }
        public StringLengthValidatorAttribute(int lower, int upper)
        {
            _validator = new StringLengthValidator(lower, upper);
        }

        public override IValidator Validator
        {
            get { return _validator; }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class SelectionValidatorAttribute : ValidatorAttribute
    {
        private readonly IValidator _validator;
        public SelectionValidatorAttribute(params int[] items)
        {
            _validator = new SelectionValidator<int>(items);
        }

        public SelectionValidatorAttribute(params long[] items)
        {
            _validator = new SelectionValidator<long>(items);
        }

        public SelectionValidatorAttribute(params float[] items)
        {
            _validator = new SelectionValidator<float>(items);
        }

        public SelectionValidatorAttribute(params double[] items)
        {
            _validator = new SelectionValidator<double>(items);
        }

        public SelectionValidatorAttribute(params string[] items)
        {
            _validator = new SelectionValidator<string>(items);
        }

        public override IValidator Validator
        {
            get { return _validator; }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class MatchValidatorAttribute : ValidatorAttribute
    {
        private readonly IValidator _validator;
        public MatchValidatorAttribute(string regex)
        {
            _validator = new MatchValidator(regex);
        }

        public override IValidator Validator
        {
            get { return _validator; }
        }

    }


    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class CustomValidatorAttribute : ValidatorAttribute
    {
        private readonly IValidator _validator;
        public CustomValidatorAttribute(Type validatorType, params object[] args)
        {
            _validator = (IValidator) Activator.CreateInstance(validatorType, args);
        }

        public override IValidator Validator
        {
            get { return _validator; }
        }
    }
}
