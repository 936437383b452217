-- The Lua entry module that Main requires. It reports once a second from Main's frame pump.
print("Lua module Main running")
local last = -1
CS.Main.instance.updateWithTime = function(time, unscaledTime)
    local second = math.floor(time)
    if second ~= last then
        last = second
        print("tick " .. second)
    end
end
