# Root build: the native stand-ins (gcc) and the net48 parts (dotnet SDK), all into bin/.
BIN := bin
# Where the code looks for its data files: CommonApplicationData (/usr/share on Mono) + Lorvolin\HD Visual Communication.
DATA_DIR := /usr/share/Lorvolin/HD Visual Communication

.PHONY: all native managed install-data test run clean
all: native managed

native:
	mkdir -p $(BIN)
	$(MAKE) -C stubs BIN=$(abspath $(BIN))

managed:
	dotnet build HDVC.slnx -nologo -v q

# Installs the default data files; files already there are kept.
install-data:
	mkdir -p "$(DATA_DIR)"
	for f in VCCoreSetting.xml VCCoreSettingSub.xml; do [ -e "$(DATA_DIR)/$$f" ] || cp "data/$$f" "$(DATA_DIR)/"; done
	[ -s "$(DATA_DIR)/configdata.db" ] || /usr/bin/python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[1]).executescript(open("data/configdata.sql").read())' "$(DATA_DIR)/configdata.db"

# Each group of tests runs in a test process of its own: the program's classes keep static state,
# and a group that starts the program leaves it behind.
TEST_GROUPS := DataBase Tsunagaru Service Start HistoryAddressBook Settings Calls Info ExtIF
test: all install-data
	for g in $(TEST_GROUPS); do \
	  echo "== tests: $$g"; \
	  MONO_IOMAP=all LD_LIBRARY_PATH=$(abspath $(BIN))/ole32 timeout 900 xvfb-run -a -s "-screen 0 1280x800x24" \
	    dotnet test tests/Tests.csproj --no-build -nologo --filter "FullyQualifiedName~HDVC.Tests.$$g." || exit 1; \
	done

clean:
	rm -rf $(BIN) */obj tests/obj

# Starts the provisioning server stand-in for the program (needs root): see stubs/start-provisioning.sh.
provisioning:
	stubs/start-provisioning.sh
