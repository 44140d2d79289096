namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	/// <summary>
	/// Defines <see cref="ManualForm"/> options which allow 
	/// to customize the form behavior.
	/// </summary>
	public class ManualFormOptions : BaseWindowOptions
	{
		/// <summary>
		/// Parameterless form uses non-default options.
		/// </summary>
		public ManualFormOptions() : this(false) { }

		public ManualFormOptions(bool isDefault) : base(isDefault)
		{ }
	}
}
