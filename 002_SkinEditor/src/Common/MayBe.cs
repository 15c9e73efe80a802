using System;

namespace SkinEditor {
    /// <summary>
    /// Null-safe access: Get evaluates a selector only when the input is not null and returns the
    /// fallback otherwise; Do runs an action only for a non-null input and hands the input back.
    /// </summary>
    public static class MayBe {
        public static TResult Get<TInput, TResult>(TInput input, Func<TInput, TResult> evaluator, TResult fallback = default(TResult)) {
            if(input == null)
                return fallback;
            return evaluator(input);
        }
        public static TInput Do<TInput>(TInput input, Action<TInput> action) {
            if(input == null)
                return input;
            action(input);
            return input;
        }
    }
    /// <summary>
    /// The same null-safe access written as extensions: obj.Get(x => ...), obj.Do(x => ...) and
    /// obj.With(x => ...), where With is Get without a fallback and Do with a fallback is Get;
    /// obj.Else(() => ...) runs only
    /// for a null input, so it can follow Do in a chain.
    /// </summary>
    public static class MayBeExtensions {
        public static TResult Get<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator, TResult fallback = default(TResult)) {
            return MayBe.Get(input, evaluator, fallback);
        }
        public static TInput Do<TInput>(this TInput input, Action<TInput> action) {
            return MayBe.Do(input, action);
        }
        public static TResult Do<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator, TResult fallback) {
            return MayBe.Get(input, evaluator, fallback);
        }
        public static TResult With<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator) {
            return MayBe.Get(input, evaluator);
        }
        public static TInput Else<TInput>(this TInput input, Action action) {
            if(input == null)
                action();
            return input;
        }
    }
}
