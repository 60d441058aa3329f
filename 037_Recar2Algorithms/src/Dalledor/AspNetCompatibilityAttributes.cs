/*
 * Declares internal marker attributes for ASP.NET and Razor code annotations that have no
 * behaviour of their own; the ones with constructors only copy their arguments into properties
 * that cannot change afterwards. Every attribute is marked Conditional on the
 * JETBRAINS_ANNOTATIONS symbol, so the compiler drops any use of them unless the using code
 * defines that symbol. Nothing in this file reads them at run time.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
	namespace Dalledor {
	/// <summary>
	/// Because of Conditional, a use of this attribute is kept in metadata only when the annotated
	/// code is compiled with JETBRAINS_ANNOTATIONS defined.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	sealed class AspChildControlTypeAttribute : Attribute
	{
		/// <summary>
		/// Stores both arguments as given; NotNull is only an annotation for tools, so a null is
		/// not rejected here.
		/// </summary>
		public AspChildControlTypeAttribute([NotNull] string tagName, [NotNull] Type controlType)
		{
			TagName = tagName;
			ControlType = controlType;
		}

		/// <summary>
		/// The private setter means the value is fixed once the constructor has run.
		/// </summary>
		[NotNull] public string TagName { get; private set; }

		[NotNull] public Type ControlType { get; private set; }
	}

	/// <summary>
	/// Carries no data; applying it to a method or property is its whole content.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	sealed class AspDataFieldAttribute : Attribute
	{
	}

	/// <summary>
	/// Like the single-field attribute, this holds no state and may target methods or properties.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	sealed class AspDataFieldsAttribute : Attribute
	{
	}

	/// <summary>
	/// Limited to properties and holds no data.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Property)]
	sealed class AspMethodPropertyAttribute : Attribute
	{
	}

	/// <summary>
	/// AllowMultiple lets one class list several required attribute names, one instance each.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	sealed class AspRequiredAttributeAttribute : Attribute
	{
		/// <summary>
		/// Keeps the given string unchanged, with no check for null or empty.
		/// </summary>
		public AspRequiredAttributeAttribute([NotNull] string attribute)
		{
			Attribute = attribute;
		}

		/// <summary>
		/// Fixed after construction.
		/// </summary>
		[NotNull] public string Attribute { get; private set; }
	}

	/// <summary>
	/// Only valid on properties; its one flag is set through the constructor and cannot change
	/// after that.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Property)]
	sealed class AspTypePropertyAttribute : Attribute
	{
		/// <summary>
		/// Holds the value passed to the constructor.
		/// </summary>
		public bool CreateConstructorReferences { get; private set; }

		/// <summary>
		/// No default is given, so every use must pass the flag explicitly.
		/// </summary>
		public AspTypePropertyAttribute(bool createConstructorReferences)
		{
			CreateConstructorReferences = createConstructorReferences;
		}
	}

	/// <summary>
	/// Targets the assembly and may be repeated, once for each namespace name.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	sealed class RazorImportNamespaceAttribute : Attribute
	{
		/// <summary>
		/// Stores the namespace text exactly as passed.
		/// </summary>
		public RazorImportNamespaceAttribute([NotNull] string name)
		{
			Name = name;
		}

		/// <summary>
		/// Fixed after construction.
		/// </summary>
		[NotNull] public string Name { get; private set; }
	}

	/// <summary>
	/// Assembly-level and repeatable; each instance pairs one type string with one field name.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	sealed class RazorInjectionAttribute : Attribute
	{
		/// <summary>
		/// Both strings are stored without checks.
		/// </summary>
		public RazorInjectionAttribute([NotNull] string type, [NotNull] string fieldName)
		{
			Type = type;
			FieldName = fieldName;
		}

		/// <summary>
		/// Fixed after construction.
		/// </summary>
		[NotNull] public string Type { get; private set; }

		/// <summary>
		/// Fixed after construction.
		/// </summary>
		[NotNull] public string FieldName { get; private set; }
	}

	/// <summary>
	/// Assembly-level and repeatable, one instance per directive string.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	sealed class RazorDirectiveAttribute : Attribute
	{
		/// <summary>
		/// Stores the directive text exactly as passed.
		/// </summary>
		public RazorDirectiveAttribute([NotNull] string directive)
		{
			Directive = directive;
		}

		/// <summary>
		/// Fixed after construction.
		/// </summary>
		[NotNull] public string Directive { get; private set; }
	}

	/// <summary>
	/// Razor attribute. Indicates which <see langword="method"/> refers to Razor helper. 
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Method)]
	sealed class RazorHelperCommonAttribute : Attribute
	{
	}

	/// <summary>
	/// Razor attribute. Indicates which <see langword="property"/> refers to Razor layout. 
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Property)]
	sealed class RazorLayoutAttribute : Attribute
	{
	}

	/// <summary>
	/// Razor attribute. Indicates which <see langword="method"/> writes markup and supports one parameter. 
	/// First parameter will be processed as markup.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Method)]
	sealed class RazorWriteLiteralMethodAttribute : Attribute
	{
	}

	/// <summary>
	/// Razor attribute. Indicates which <see langword="method"/> writes markup. 
	/// First parameter of method will be processed as code.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Method)]
	sealed class RazorWriteMethodAttribute : Attribute
	{
	}

	/// <summary>
	/// Parameter-level marker with no data.
	/// </summary>
	[Conditional("JETBRAINS_ANNOTATIONS")]
	[AttributeUsage(AttributeTargets.Parameter)]
	sealed class RazorWriteMethodParameterAttribute : Attribute
	{
	}
}
