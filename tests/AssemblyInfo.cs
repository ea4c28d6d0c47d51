// WinForms on Mono (libgdiplus/pango) is not thread-safe: run test classes one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
