/*
 * Choices of file sorting key; None is the default zero value.
 */
namespace JallaVo.Logic {
	public enum BasicFileSortingType {
		None,
		Name,
		ModifyDate,
		Size,
		RegexName
	}
}
