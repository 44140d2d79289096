/*
 * Implemented by types that rewrite their stored paths against a base directory.
 */
namespace ElsaTia {
	public interface IPathContainer {
		void ConvertAllAbsolutePathsIntoRelative(string basePath);

		void ConvertAllRelativePathsIntoAbsolute(string basePath);
	}
}
