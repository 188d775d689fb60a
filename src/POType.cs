namespace SilverlightControls
{
    /// <summary>
    /// The type field of a presentation object; types not listed parse as a plain PresentationObject.
    /// </summary>
    public enum POType
    {
        Button
    }

    /// <summary>
    /// The action field of a ButtonObject.
    /// </summary>
    public enum POAction
    {
        Url,
        JScript,
        GotoFrame,
        GotoMarker,
        GotoObject
    }
}
