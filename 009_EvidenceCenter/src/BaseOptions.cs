#region Usings


#endregion

/// <summary>
/// Base for option sets; IsDefault marks the built-in defaults and Validate gates saving.
/// </summary>
public abstract class BaseOptions
{
        public BaseOptions()
        {
                IsDefault = false;
        }

        /// <summary>
        /// Lets subclasses build the default instance by passing true.
        /// </summary>
        public BaseOptions(bool isDefault)
        {
                IsDefault = isDefault;
        }

        public bool IsDefault { get; set; }

        /// <summary>
        /// Validates object, e.g. is called before saving.
        /// </summary>
        /// <returns><c>false</c> if object invalid</returns>
        public virtual bool Validate()
        {
                // Base accepts every instance; subclasses override to reject invalid state before
                // saving.
                return true;
        }

        /// <summary>
        /// Hook called before saving; the base does nothing.
        /// </summary>
        public virtual void OnBeforeSave()
        {}
}
