-- The example's pitch object: prints each call that LuaObjMgr hands it, with its arguments.
local PitchLog = {}

local function show(value)
	if type(value) == "table" then
		return string.format("(%.4g, %.4g)", value.x, value.y)
	end
	return tostring(value)
end

for _, name in ipairs({ "Start", "OnDrag", "OnSwipe", "OnFingerDown", "OnFingerUp", "OnDestroy" }) do
	PitchLog[name] = function(self, ...)
		local args = {}
		for i = 1, select("#", ...) do
			args[i] = show(select(i, ...))
		end
		print("Lua " .. name .. "(" .. table.concat(args, ", ") .. ")")
	end
end

return PitchLog
