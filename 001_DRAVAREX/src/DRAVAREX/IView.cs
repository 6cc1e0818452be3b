namespace DRAVAREX
{
    /// <summary>
    /// A form that works through a presenter of type T.
    /// </summary>
    public interface IView<T>
    {
        T Presenter { get; set; }
    }
}
