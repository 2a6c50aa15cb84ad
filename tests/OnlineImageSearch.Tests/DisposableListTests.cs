/*
 * Checks that disposing a DisposableList of ImageResult deletes the file at each item's Path, and
 * that a second Dispose leaves a file later recreated at one of those paths alone.
 */
using System.IO;

using Xunit;

namespace OnlineImageSearch.Tests
{
    public class DisposableListTests
    {
        [Fact]
        public void Dispose_DeletesEachTempFile_AndASecondDisposeDoesNothing()
        {
            var paths = new[] { Path.GetTempFileName(), Path.GetTempFileName() };
            var images = new DisposableList<ImageResult>();
            foreach (var path in paths)
            {
                images.Add(new ImageResult { Path = path, MIME = "image/png" });
            }

            images.Dispose();
            Assert.All(paths, path => Assert.False(File.Exists(path)));

            // Recreating the first file lets the test show that the second Dispose no longer
            // deletes anything.
            File.WriteAllText(paths[0], "new");
            images.Dispose();
            Assert.True(File.Exists(paths[0]));
            File.Delete(paths[0]);
        }
    }
}
