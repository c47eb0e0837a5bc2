-- The App module AppLoader starts: keeps the config, says it started, counts frames.
local App = {}

function App:setGlobalValue(config)
	self.config = config
end

function App:init()
	self.frames = 0
	print("App started: namespace " .. self.config:getItem("namespace") .. ", platform " .. self.config:getItem("platform") .. ", locale " .. self.config:getItem("locale"))
end

function App:update()
	self.frames = self.frames + 1
end

return App
