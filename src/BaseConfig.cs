/*
 * Gives one shared instance of T for each type argument, made with T's parameterless constructor
 * when BaseConfig<T> is first used.
 */
namespace Obsalin
{
    public static class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }
}
