-- The Lua entry module that Main requires.
print("Lua module Main running")
