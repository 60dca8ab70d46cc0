-- Keeps one Lua object per DragExtension, keyed by its instance ID, made from the module that
-- its m_LuaFile names, and hands it the component's calls. Unknown IDs are ignored.
LuaObjMgr = LuaObjMgr or { objects = {} }

function LuaObjMgr.Awake(id, luaFile, gameObject)
	LuaObjMgr.objects[id] = setmetatable({ id = id, gameObject = gameObject }, { __index = require(luaFile) })
end

local function call(name, id, ...)
	local obj = LuaObjMgr.objects[id]
	if obj and obj[name] then
		obj[name](obj, ...)
	end
end

for _, name in ipairs({ "Start", "OnDrag", "OnSwipe", "OnFingerDown", "OnFingerUp" }) do
	LuaObjMgr[name] = function(id, ...) call(name, id, ...) end
end

function LuaObjMgr.OnDestroy(id)
	call("OnDestroy", id)
	LuaObjMgr.objects[id] = nil
end
