/*
 * Maps each sorting type to its sorter and to a display title. CreateSorter returns a new instance
 * on every call, and GetTitle gives the text for that type. Any type without its own case, such as
 * None, gets a NoFileSorter and the title "/", so neither method returns null.
 */
namespace JallaVo.Logic
{
    public static class FileSorterFactory {

        #region Public members

        public static BasicFileSorter CreateSorter(BasicFileSortingType type) {
            BasicFileSorter rv = null;

            // A value with no case of its own falls to default and gets a NoFileSorter, so callers
            // always receive a working sorter.
            switch (type) {
                case BasicFileSortingType.ModifyDate:
                    rv = new ModifyDateFileSorter();
                    break;

                case BasicFileSortingType.Name:
                    rv = new NameFileSorter();
                    break;

                case BasicFileSortingType.Size:
                    rv = new SizeFileSorter();
                    break;

                case BasicFileSortingType.RegexName:
                    rv = new RegexNameFileSorter();
                    break;

                default:
                    rv = new NoFileSorter();
                    break;
            }

            return rv;
        }

        public static string GetTitle(BasicFileSortingType type) {
            string rv = null;

            // These cases mirror the cases in CreateSorter. A type added there without a case here
            // is titled "/".
            switch (type) {
                case BasicFileSortingType.ModifyDate:
                    rv = "File Modification date";
                    break;

                case BasicFileSortingType.Name:
                    rv = "File name";
                    break;

                case BasicFileSortingType.Size:
                    rv = "File size";
                    break;

                case BasicFileSortingType.RegexName:
                    rv = "Regular expression";
                    break;

                default:
                    rv = "/";
                    break;
            }

            return rv;
        }

        #endregion
    }
}
