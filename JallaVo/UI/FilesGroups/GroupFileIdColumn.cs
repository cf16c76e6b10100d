namespace JallaVo.UI.FilesGroups
{
    /// <summary>
    /// Columns of the files group editor; the row glyphs line up their panels with them.
    /// </summary>
    public enum GroupFileIdColumn
    {
        Id,
        FileName,
        FileRecognition,
        FileGroup,
        FileSort,
        Options
    }
}
