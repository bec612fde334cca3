// Stand-in for the host's common property-bag library: properties described at run time (name,
// type, category, description, attributes) that a System.Windows.Forms.PropertyGrid shows as rows.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid
{
	/// <summary>
	/// One property of a <see cref="PropertyBag"/>.
	/// </summary>
	public class PropertySpec
	{
		private string m_szName;
		private Type m_Type;
		private string m_szCategory;
		private string m_szDescription;
		private Attribute[] m_Attributes;

		public PropertySpec(string name, Type type, string category, string description)
		{
			m_szName		= name;
			m_Type			= type;
			m_szCategory	= category;
			m_szDescription	= description;
		}

		public string Name
		{
			get { return m_szName; }
		}

		public Type Type
		{
			get { return m_Type; }
		}

		public string Category
		{
			get { return m_szCategory; }
		}

		public string Description
		{
			get { return m_szDescription; }
		}

		/// <summary>
		/// More attributes of the property, e.g. ReadOnlyAttribute.Yes; may be null.
		/// </summary>
		public Attribute[] Attributes
		{
			get { return m_Attributes; }
			set { m_Attributes = value; }
		}
	}

	/// <summary>
	/// The properties of a bag, in the order added.
	/// </summary>
	public class PropertySpecCollection : IEnumerable
	{
		private List<PropertySpec> m_List = new List<PropertySpec>();

		public int Add(PropertySpec value)
		{
			m_List.Add(value);
			return m_List.Count - 1;
		}

		public PropertySpec[] ToArray()
		{
			return m_List.ToArray();
		}

		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}

	/// <summary>
	/// An object whose properties are its <see cref="Properties"/>: type descriptors, and so a
	/// PropertyGrid, see one property per spec. The values are kept by derived classes.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		private PropertySpecCollection m_Properties = new PropertySpecCollection();

		public PropertySpecCollection Properties
		{
			get { return m_Properties; }
		}

		#region Values
		/// <summary>
		/// The value of a property; the plain bag keeps none.
		/// </summary>
		protected virtual object GetSpecValue(PropertySpec spec)
		{
			return null;
		}

		/// <summary>
		/// Stores the value of a property; the plain bag keeps none.
		/// </summary>
		protected virtual void SetSpecValue(PropertySpec spec, object value)
		{
		}
		#endregion

		#region PropertySpecDescriptor
		/// <summary>
		/// Describes one spec of a bag to type descriptors.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertyBag m_Bag;
			private PropertySpec m_Spec;

			public PropertySpecDescriptor(PropertyBag bag, PropertySpec spec, Attribute[] attributes)
				: base(spec.Name, attributes)
			{
				m_Bag	= bag;
				m_Spec	= spec;
			}

			public override Type ComponentType
			{
				get { return m_Bag.GetType(); }
			}

			public override bool IsReadOnly
			{
				get { return this.Attributes.Matches(ReadOnlyAttribute.Yes); }
			}

			public override Type PropertyType
			{
				get { return m_Spec.Type; }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override object GetValue(object component)
			{
				return m_Bag.GetSpecValue(m_Spec);
			}

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
				m_Bag.SetSpecValue(m_Spec, value);
				OnValueChanged(component, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
		#endregion

		#region ICustomTypeDescriptor
		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
		}

		/// <summary>
		/// One descriptor per spec, with its category, description and attributes.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
			foreach(PropertySpec spec in m_Properties)
			{
				List<Attribute> specAttributes = new List<Attribute>();
				if(spec.Category != null)
					specAttributes.Add(new CategoryAttribute(spec.Category));
				if(spec.Description != null)
					specAttributes.Add(new DescriptionAttribute(spec.Description));
				if(spec.Attributes != null)
					specAttributes.AddRange(spec.Attributes);

				descriptors.Add(new PropertySpecDescriptor(this, spec, specAttributes.ToArray()));
			}
			return new PropertyDescriptorCollection(descriptors.ToArray());
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
		#endregion
	}

	/// <summary>
	/// A bag that keeps its values, by property name.
	/// </summary>
	public class PropertyTable : PropertyBag
	{
		private Hashtable m_Values = new Hashtable();

		/// <summary>
		/// The value of the property named <paramref name="key"/>; null when unset.
		/// </summary>
		public object this[string key]
		{
			get { return m_Values[key]; }
			set { m_Values[key] = value; }
		}

		protected override object GetSpecValue(PropertySpec spec)
		{
			return m_Values[spec.Name];
		}

		protected override void SetSpecValue(PropertySpec spec, object value)
		{
			m_Values[spec.Name] = value;
		}
	}
}
