# Root build: the native stand-ins (gcc) and the net48 parts (dotnet SDK), all into bin/.
BIN := bin
STUB_LIBS :=

.PHONY: all native managed test run clean
all: native managed

native:
	mkdir -p $(BIN)
	$(MAKE) -C stubs BIN=$(abspath $(BIN))

managed:
	dotnet build HDVC.slnx -nologo -v q

test: all
	xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo

clean:
	rm -rf $(BIN) */obj tests/obj
