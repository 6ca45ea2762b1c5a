using System;

namespace Infragistics.Win.Serialization
{
	public class Binder : Infragistics.Shared.Serialization.Binder
	{
		public Binder() : base()
		{
		}

        /// <summary>
        /// Only "Infragistics.Win" is redirected. Other names go to the shared binder.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (assemblyName != "Infragistics.Win")
                return base.BindToType(assemblyName, typeName);

            Type resultType = null;

            // In framework versions beyond v1.1, type names can include assembly name and the version. So use
            // the Appearance class from this assembly to get the assembly name.
            // 
            try
            {
                // Uses the full display name of the loaded assembly, so the type resolves against
                // this build's version and key. If that fails, ".v2" is appended to the plain name
                // instead.
                assemblyName = typeof( Appearance ).Assembly.FullName;
            }
            catch
            {
                assemblyName = assemblyName + ".v2";
            }

            // Returns null when the type cannot be resolved, because Type.GetType is called
            // without throwOnError.
            resultType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
 
            return resultType;
        }
	}
}
