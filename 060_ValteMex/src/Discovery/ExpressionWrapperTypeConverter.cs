/*
 * Converts strings into ExpressionWrapper<T> instances by handing them to a generic helper closed
 * over the matching T. The helper is created either up front from the type given to the
 * constructor or, on the first string conversion, from the property type in the descriptor
 * context. It is reused for every later call. GetTypeConverterHelper finds T by looking for the
 * ExpressionWrapper<> definition starting at the destination type.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ValteMex.Discovery
{
	internal class ExpressionWrapperTypeConverter : TypeConverter
	{
		private Type baseType;
		private Type helperType;
		/// <summary>
		/// This stays null until the typed constructor or the first string ConvertFrom sets it, and
		/// it is never replaced afterwards, so one converter instance serves a single T.
		/// </summary>
		private ExpressionTypeConverterHelperBase helper;

		public ExpressionWrapperTypeConverter()
		{
			this.baseType = typeof (ExpressionWrapper<>);
			this.helperType = typeof (ExpressionTypeConverterHelper<>);
		}

		public ExpressionWrapperTypeConverter(Type type) : this()
		{
			this.helper = this.GetTypeConverterHelper(type, this.baseType, this.helperType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only string sources are accepted, matched by full type name ignoring case.
			return sourceType.FullName.Equals("System.String", StringComparison.OrdinalIgnoreCase);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var stringValue = value as string;
			if (stringValue == null)
			{
				return base.ConvertFrom(context, culture, value);
			}
			// The helper is closed over the type argument of the property being set, which the context names.
			this.helper = this.helper ?? this.GetTypeConverterHelper(context.PropertyDescriptor.PropertyType, this.baseType, this.helperType);
			return this.helper.ConvertFromStringToObject(stringValue);
		}

		private ExpressionTypeConverterHelperBase GetTypeConverterHelper(Type destinationType, Type baseType, Type helperType)
		{
			Type[] typeArguments;
			// When the destination is exactly the type that ExpressionWrapper<> derives from,
			// there is no type argument to recover, so the helper is closed over object.
			if (baseType.BaseType == destinationType)
			{
				typeArguments = new Type[]
				{
					typeof (object)
				};
			}
			else
			{
				Type type = destinationType;

				// When the destination is itself a constructed ExpressionWrapper<X>, the loop body
				// is skipped and X becomes the argument; for example, ExpressionWrapper<int>
				// yields a helper over int.
				while (type.IsGenericType == false || type.GetGenericTypeDefinition() != baseType)
				{
					if (Type.GetTypeCode(type) == TypeCode.Object)
					{
						throw new InvalidOperationException("Not expecting an Object instance here");
					}
					type = type.BaseType;
				}
				typeArguments = type.GetGenericArguments();
			}
			// ExpressionTypeConverterHelper<X> is created through its parameterless constructor
			// and returned as the non-generic base.
			return (ExpressionTypeConverterHelperBase)Activator.CreateInstance(helperType.MakeGenericType(typeArguments));
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType.Name.Equals("System.String", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return base.ConvertTo(context, culture, value, destinationType);
		}

		internal abstract class ExpressionTypeConverterHelperBase
		{
			public abstract object ConvertFromStringToObject(string text);
		}

		/// <summary>
		/// Lets the non-generic converter reach ExpressionWrapper&lt;T&gt;.MakeExpressionWrapper
		/// without knowing T at compile time.
		/// </summary>
		internal sealed class ExpressionTypeConverterHelper<T> : ExpressionTypeConverterHelperBase
		{
			public override object ConvertFromStringToObject(string text)
			{
				return this.ConvertFromString(text);
			}

			public ExpressionWrapper<T> ConvertFromString(string text)
			{
				return ExpressionWrapper<T>.MakeExpressionWrapper(text);
			}
		}
	}
}
