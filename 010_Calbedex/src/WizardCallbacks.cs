// The parts name the wizards' no-argument callback differently; all are VoidCallback.
global using ImportCompletedHandler = VoidCallback;
global using CompletedHandler = VoidCallback;
