# zExplorer under Mono: builds the program and its tests, runs the tests, starts the program.
XVFB = $(if $(DISPLAY),,xvfb-run -a)

build:
	xbuild /nologo /verbosity:quiet tests/zExplorer.Tests.csproj

# Each run has a registry of its own.
test: build
	MONO_IOMAP=all MONO_REGISTRY_PATH=$$(mktemp -d) xvfb-run -a nunit-console -nologo -noresult tests/bin/Debug/zExplorer.Tests.dll

run: build
	MONO_IOMAP=all $(XVFB) mono src/zExplorer/bin/Debug/zExplorer.exe

.PHONY: build test run
