using System;
using System.Collections.Generic;
using System.Linq;

namespace EllaLin.Platform.Core.BusinessEntities
{
    /// <summary>
    /// Common methods and properties that are going to be used by any object 
    /// representing a business entity on the business logic layer
    /// </summary>
    public class BusinessEntityBase
    {
        private Guid _Id;
        /// <summary>
        /// The id of the business entity
        /// </summary>
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Key;
        /// <summary>
        /// The Key of the lookup. If the value of the lookup is "Red" the Key 
        /// can be "The color red"
        /// </summary>
        /// <remarks>
        /// This property is use for the BusinessEntity used in the Lookup Type.
        /// <para>
        /// Initialize this property only if is going to be use in a lookup table 
        /// scenario
        /// </para>
        /// </remarks>
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
      
        /// <summary>
        /// Formats the business entity type and its properties and value to a string
        /// </summary>
        /// <returns>
        /// used in logs
        /// </returns>
        /// <remarks>
        /// <para>
        /// It uses reflection to get all the public properties. This method is useful to log
        /// </para>
        /// </remarks>
        public override string ToString()
        {
            // Gets the specific business entity type name
            // (e.g. BusinessEntity.Activity, BusinessEntity.Occurrence)
            string typeName = this.GetType().ToString();

            // Gets all the public properties of the object
            var properties = this.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            // Set the expected size of the List to optimize the memory allocation space
            var lst = new List<string>(properties.Length);

            // Builds a string representing the public properties
            // name and value of the object
            // (e.g. Id=123, Description="Hello sweet world)
            foreach (var prop in properties)
            {

                string propName = prop.Name;
                object value = prop.GetValue(this, null);
                value = (value != null ? value : "Null");

                lst.Add(string.Format("{0} : {1} ", propName, value));
            }

            // Joins all the public properties with a separator " , "
            // (e.g. Id=123, Description="Hello sweet world, Code=1232)
            var propertiesValues = string.Join(" , ", lst.ToArray());

            // Builds a string that represents the business entity instance
            // [ BusinessEntity.Activity{ Id=123, Description="Hello sweet world, Code=1232} ]
            string str = string.Format("[ {0} {{ {1} }} ]", typeName, propertiesValues);

            return str;
        }
    }
}
