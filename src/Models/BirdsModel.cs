/*
 * A display entry: a title and an image location string.
 */
namespace WatchSector.Models
{
    public class BirdsModel
    {
        public string Title { get; set; }
        public string ImagePath { get; set; }
    }
}
