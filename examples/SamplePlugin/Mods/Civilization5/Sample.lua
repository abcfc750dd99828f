-- Sample script of the example plug-in.
print("Hello from the sample script")
